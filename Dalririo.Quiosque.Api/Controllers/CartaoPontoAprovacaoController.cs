/*
 * Groups the time-card approval endpoints under /CartaoPonto/{periodoId}/Aprovacao. Each action
 * binds a command from the route, query or body and forwards it through MediatR, while the
 * handlers behind the sender do the actual work. The actions only copy the route's period into the
 * command and wrap the result in a 200. Actions that ignore the result reply with an empty 200
 * once the send completes, and an exception from a handler is not caught here.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("/CartaoPonto/{periodoId}/Aprovacao")]
    [Authorize(Roles = WpeRoles.User)]
    public class CartaoPontoAprovacaoController : ControllerBase
    {
        private readonly ISender _sender;

        public CartaoPontoAprovacaoController(ISender sender)
        {
            _sender = sender;
        }

        /// <summary>
        /// Busca a lista de colaboradores para aprovar o período.
        /// </summary>
        [HttpGet("/CartaoPonto/Aprovacao")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<AprovacaoCartaoPontoViewModel>), 200)]
        public async Task<IActionResult> BuscarAprovacoesAsync(
            [FromQuery] BuscarAprovacoesCartaoPontoCommand command)
        {
            return Ok(await _sender.Send(command));
        }

        /// <summary>
        /// Confirmar aprovação do cartão ponto.
        /// </summary>
        [HttpPost("Confirmar")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> ConfirmarAprovacaoAsync(
            [FromRoute] long periodoId,
            [FromBody] ConfirmarAprovacaoCartaoPontoCommand command
            )
        {
            // The route value overwrites whatever PeriodoId the body carried, so POST
            // /CartaoPonto/5/Aprovacao/Confirmar with PeriodoId 9 in the body sends 5.
            command.PeriodoId = periodoId;

            await _sender.Send(command);
            return Ok();
        }

        /// <summary>
        /// Busca as interações que o colaborador logado teve com os colaboradores
        /// aprovadores do período.
        /// </summary>
        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<AprovacaoInteracaoViewModel>), 200)]
        public async Task<IActionResult> BuscarInteracoesAsync(
            [FromRoute] long periodoId, 
            [FromQuery] BuscarAprovacaoInteracoesCartaoPontoCommand command)
        {
            // As in the confirm action, the route period wins over any PeriodoId given in the
            // query.
            command.PeriodoId = periodoId;

            return Ok(await _sender.Send(command));
        }

        /// <summary>
        /// Salvar uma interação que o colaborador logado teve com os colaboradores
        /// aprovadores do período.
        /// </summary>
        [HttpPost]
        [ProducesResponseType(200)]
        public async Task<IActionResult> SalvarInteracaoAsync(
            [FromRoute] long periodoId, 
            [FromBody] SalvarAprovacaoInteracaoCartaoPontoCommand command)
        {
            // Same override: the route period replaces the body's value before sending.
            command.PeriodoId = periodoId;

            await _sender.Send(command);
            return Ok();
        }

        /// <summary>
        /// Buscar status da aprovação
        /// </summary>
        [HttpGet("Status")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(StatusAprovacaoCartaoPontoViewModel), 200)]
        public async Task<IActionResult> BuscarStatusAprovacaoAsync([FromRoute] long periodoId)
        {
            var command = new BuscarStatusAprovacaoCartaoPontoCommand()
            {
                PeriodoId = periodoId
            };

            return Ok(await _sender.Send(command));
        }
    }
}
