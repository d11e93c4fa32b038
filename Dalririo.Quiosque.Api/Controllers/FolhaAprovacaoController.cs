/*
 * Confirms approval of a payroll sheet and lists the approval interactions. Both actions use a
 * sheet identified by period and movement type in the controller-level route. Route values are
 * written into the bound command before it is sent through MediatR, so the URL always decides
 * which sheet is affected.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("Folha/{periodoId}/{tipoMovimento}/Aprovacao")]
    [Authorize(Roles = WpeRoles.User)]
    public class FolhaAprovacaoController : ControllerBase
    {
        private readonly ISender _sender;

        public FolhaAprovacaoController(ISender sender)
        {
            _sender = sender;
        }

        [HttpPost("Confirmar")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> ConfirmarAprovacaoFolhaAsync(
            [FromRoute] long periodoId,
            [FromRoute] int tipoMovimento,
            [FromBody] ConfirmarAprovacaoFolhaCommand command)
        {
            // Assigned after body binding, so any PeriodoId or TipoMovimento in the JSON body is
            // overwritten by the route.
            command.PeriodoId = periodoId;
            command.TipoMovimento = tipoMovimento;

            await _sender.Send(command);

            return Ok();
        }

        /// <summary>
        /// Paging and filter fields come from the query string. Period and movement type are then
        /// forced from the route, as in the confirm action.
        /// </summary>
        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<AprovacaoInteracaoViewModel>), 200)]
        public async Task<IActionResult> BuscarInteracoesFolhaAsync(
            [FromRoute] long periodoId,
            [FromRoute] int tipoMovimento,
            [FromQuery] BuscarAprovacaoInteracoesFolhaCommand command)
        {
            command.PeriodoId = periodoId;
            command.TipoMovimento = tipoMovimento;

            var response = await _sender.Send(command);

            return Ok(response);
        }
    }
}
