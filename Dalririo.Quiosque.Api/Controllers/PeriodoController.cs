/*
 * Serves read-only period data to user-role callers: the full list of periods and the one the
 * handler treats as current. Both actions build a command with no inputs, send it through MediatR
 * and return the handler's result as JSON.
 */
using System.Collections.Generic;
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
    public class PeriodoController : ControllerBase
    {
        private readonly ISender _sender;

        public PeriodoController(ISender sender)
        {
            _sender = sender;
        }

        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<PeriodoViewModel>), 200)]
        public async Task<IActionResult> BuscarPeriodosAsync()
        {
            // No filters are set, so which periods are returned, and in what order, is decided by
            // the handler.
            var command = new BuscarPeriodoCommand();

            var response = await _sender.Send(command);

            return Ok(response);
        }

        [HttpGet("Atual")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(PeriodoAtualViewModel), 200)]
        public async Task<IActionResult> BuscarPeriodoAtualAsync()
        {
            // The command is sent without inputs, so what counts as the current period is resolved
            // entirely by the handler.
            var command = new BuscarPeriodoAtualCommand();

            var response = await _sender.Send(command);

            return Ok(response);
        }
    }
}
