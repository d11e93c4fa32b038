/*
 * Exposes one GET endpoint for a period's time card. The route period ID is placed in a
 * BuscarCartaoPontoCommand and sent through MediatR, and the handler's response is returned as
 * 200. Access requires the WpeRoles.User role.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(Roles = WpeRoles.User)]
    public class CartaoPontoController : ControllerBase
    {
        private readonly ISender _sender;

        public CartaoPontoController(ISender sender)
        {
            _sender = sender;
        }

        /// <summary>
        /// Busca o Cartão Ponto do funcionário logado no período.
        /// </summary>
        /// <param name="periodoId">O ID do Período.</param>
        [HttpGet("{periodoId}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<CartaoPontoViewModel>), 200)]
        public async Task<IActionResult> BuscarCartaoPontoAsync([FromRoute]int periodoId)
        {
            // A new command is built per request. periodoId binds only from the route as an int,
            // so a segment that is not an int fails binding and [ApiController] answers 400 before
            // this line runs.
            var command = new BuscarCartaoPontoCommand() { PeriodoId = periodoId };
            var response = await _sender.Send(command);
            return Ok(response);
        }
    }
}
