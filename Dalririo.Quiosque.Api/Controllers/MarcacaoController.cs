/*
 * Exposes marcação records over HTTP to callers in the user role. Each data endpoint builds a
 * MediatR command, sends it through the injected ISender, and returns the handler's result. The
 * clock endpoint answers directly without the mediator.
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
    public class MarcacaoController : ControllerBase
    {
        private readonly ISender _sender;

        public MarcacaoController(ISender sender)
        {
            _sender = sender;
        }

        [HttpGet("DataAtual")]
        [Produces("text/plain")]
        [ProducesResponseType(typeof(DateTimeOffset), 200)]
        public DateTimeOffset BuscarDataAtual()
        {
            // DateTimeOffset.Now carries the server's local offset, so clients receive the
            // server's clock and zone rather than their own.
            return DateTimeOffset.Now;
        }

        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<MarcacaoViewModel>), 200)]
        public async Task<IActionResult> BuscarDiaAsync()
        {
            // No value is set on the command here, so any choice of day rests entirely with the
            // handler.
            var command = new BuscarMarcacoesDiaCommand();

            var response = await _sender.Send(command);

            return Ok(response);
        }

        //POST para marcar
        [HttpPost]
        [ProducesResponseType(200)]
        public async Task<IActionResult> RegistrarAsync([FromBody]
        RegistrarMarcacaoCommand command)
        {
            // Any exception from the handler propagates out of the action; on success the caller
            // gets an empty 200.
            await _sender.Send(command);

            return Ok();
        }
    }
}
