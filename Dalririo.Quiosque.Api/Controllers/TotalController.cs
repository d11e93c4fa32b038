/*
 * Returns totals either for a period by id or for a single day. It uses two GET actions that each
 * fill one property of a MediatR command and return the handler's result as JSON.
 */
using System;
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
    public class TotalController : ControllerBase
    {
        private readonly ISender _sender;

        public TotalController(ISender sender)
        {
            _sender = sender;
        }

        [HttpGet("{periodoId}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<TotalViewModel>), 200)]
        public async Task<IActionResult> BuscarTotaisAsync([FromRoute] long periodoId)
        {
            // A non-numeric periodoId fails long binding, and [ApiController] answers 400 before
            // this action runs.
            var command = new BuscarTotaisCommand { PeriodoId = periodoId };

            var response = await _sender.Send(command);

            return Ok(response);
        }

        /// <summary>
        /// Both actions are named BuscarTotaisAsync: C# separates them by parameter type, and
        /// routing separates them by template. {periodoId} matches one segment and Dia/{dia}
        /// matches two, so they never collide.
        /// </summary>
        [HttpGet("Dia/{dia}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<TotalViewModel>), 200)]
        public async Task<IActionResult> BuscarTotaisAsync([FromRoute] DateTime dia)
        {
            // dia is bound from the route segment using invariant culture. A date-only value gives
            // midnight with Kind Unspecified, and an unparsable segment yields a 400 before the
            // action runs.
            var command = new BuscarTotaisDiaCommand { Dia = dia };

            var response = await _sender.Send(command);

            return Ok(response);
        }
    }
}
