/*
 * Handles solicitações and their interações for user-role callers: paged search, creation, adding
 * an interaction, paged listing of a solicitação's interactions, and marking it as read. Each
 * action forwards to a MediatR command. Where a route id belongs with a command bound from the
 * body or query, the controller copies it in with SetSolicitacaoId before sending.
 */
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(Roles = WpeRoles.User)]
    public class SolicitacaoController : ControllerBase
    {
        private readonly ISender _sender;

        public SolicitacaoController(ISender sender)
        {
            _sender = sender;
        }

        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<SolicitacaoViewModel>), 200)]
        public async Task<IActionResult> BuscarSolicitacoesAsync(
            [FromQuery] BuscarSolicitacoesCommand command)
        {
            // Paging and filter values arrive only through the query string, bound onto the
            // command by the framework.
            var response = await _sender.Send(command);

            return Ok(response);
        }

        [HttpPost]
        [ProducesResponseType(200)]
        public async Task<IActionResult> SalvarSolicitacaoAsync([FromBody]
        SalvarSolicitacaoCommand command)
        {
            // Whatever the handler returns is wrapped in an anonymous object and serialized under
            // the SolicitacaoId property, so clients can use it in the routes below.
            var solicitacaoId = await _sender.Send(command);

            return Ok(new { SolicitacaoId = solicitacaoId });
        }

        [HttpPost("{solicitacaoId}")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> SalvarSolicitacaoInteracaoAsync([FromRoute] long solicitacaoId, [FromBody]
        SalvarSolicitacaoInteracaoCommand command)
        {
            // This must run before Send. The body binder cannot see the route segment, so the id
            // from the URL is applied here for the handler to use.
            command.SetSolicitacaoId(solicitacaoId);

            await _sender.Send(command);

            return Ok();
        }

        [HttpGet("{solicitacaoId}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<SolicitacaoInteracaoViewModel>), 200)]
        public async Task<IActionResult> BuscarSolicitacaoInteracoesAsync(
        [FromRoute] long solicitacaoId, [FromQuery]BuscarSolicitacaoInteracoesCommand command)
        {
            // This follows the same order as the POST: query binding fills filters and paging,
            // then the route id is set before sending.
            command.SetSolicitacaoId(solicitacaoId);

            var response = await _sender.Send(command);

            return Ok(response);
        }

        /// <summary>
        /// This action shares the {solicitacaoId} template with the POST and GET above, and the
        /// HTTP verb alone picks the action. It takes no body and only marks the solicitação as
        /// read.
        /// </summary>
        [HttpPut("{solicitacaoId}")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> SalvarSolicitacaoLidaAsync(
            [FromRoute] long solicitacaoId)
        {
            var command = new SalvarSolicitacaoLidaCommand(solicitacaoId);

            await _sender.Send(command);

            return Ok();
        }
    }
}
