/*
 * Exposes one GET endpoint for a period's hour bank. The route period ID goes into a
 * BuscarBancoHorasCommand, which is sent through MediatR, and the handler's response is returned
 * unchanged as 200. Only callers in the WpeRoles.User role reach it.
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
    public class BancoHorasController : ControllerBase
    {
        /// <summary>
        /// MediatR sender injected by the container; each request builds a new command and sends it
        /// here.
        /// </summary>
        private readonly ISender _sender;

        public BancoHorasController(ISender sender)
        {
            _sender = sender;
        }

        /// <summary>
        /// Busca o Banco de Horas do funcionário logado no período.
        /// </summary>
        /// <param name="periodoId">O ID do Período.</param>
        [HttpGet("{periodoId}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<BancoHorasViewModel>), 200)]
        public async Task<IActionResult> BuscarBancoHorasAsync(long periodoId)
        {
            var command = new BuscarBancoHorasCommand() { PeriodoId = periodoId };
            var response = await _sender.Send(command);
            return Ok(response);
        }
    }
}
