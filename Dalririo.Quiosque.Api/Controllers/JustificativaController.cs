/*
 * CRUD endpoints for justifications. They list by period (paged) or by day, fetch one by id,
 * create, edit and delete. Each action passes a MediatR command through the shared ISender. Route
 * values are put into the command through setters or initializers so the URL decides which records
 * are used. Read actions return the handler's result as is, and write actions return only 200,
 * except create, which returns the new id.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(Roles = WpeRoles.User)]
    public class JustificativaController : ControllerBase
    {
        private readonly ISender _sender;

        public JustificativaController(ISender sender)
        {
            _sender = sender;
        }

        #region Leitura

        /// <summary>
        /// Paged listing. Filters bind from the query, then SetPeriodoId forces the period from the
        /// route.
        /// </summary>
        [HttpGet("Periodo/{periodoId}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<JustificativaViewModel>), 200)]
        public async Task<IActionResult> BuscarJustificativasAsync(
            [FromRoute]long periodoId,
            [FromQuery]BuscarJustificativasCommand command)
        {
            command.SetPeriodoId(periodoId);
            var lista = await _sender.Send(command);
            return Ok(lista);
        }

        /// <summary>
        /// No route constraint. Periodo/... and Dia/... have two segments, so they never match this
        /// single-segment template.
        /// </summary>
        [HttpGet("{id}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(JustificativaViewModel), 200)]
        public async Task<IActionResult> BuscarJustificativa([FromRoute]long id)
        {
            var command = new BuscarJustificativaCommand { Id = id };
            var item = await _sender.Send(command);
            return Ok(item);
        }

        /// <summary>
        /// Overload with the same name as the period listing. The route binds the day segment to a
        /// DateTime and the result is an unpaged collection.
        /// </summary>
        [HttpGet("Dia/{dia}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<JustificativaViewModel>), 200)]
        public async Task<IActionResult> BuscarJustificativasAsync([FromRoute]DateTime dia)
        {
            var command = new BuscarJustificativasDiaCommand { Dia = dia };
            var lista = await _sender.Send(command);
            return Ok(lista);
        }

        #endregion

        #region Escrita

        /// <summary>
        /// The body binds to the command, and the handler's return value is taken as the new
        /// record's id.
        /// </summary>
        [HttpPost]
        [Produces("application/json")]
        public async Task<IActionResult> CadastrarJustificativaAsync(CadastrarJustificativaCommand command)
        {
            var justificativaId = await _sender.Send(command);
            // Wrapped in an anonymous object so the JSON is an object with a justificativaId
            // property, not a bare number.
            return Ok(new { justificativaId });
        }

        [HttpPut("{id}")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> EditarJustificativaAsync(
            [FromRoute]long id, [FromBody]EditarJustificativaCommand command)
        {
            // Set after body binding, so the route id wins over any id in the JSON body.
            command.SetId(id);
            await _sender.Send(command);
            return Ok();
        }

        [HttpDelete("{id}")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> ApagarJustificativaAsync([FromRoute]long id)
        {
            // Only the route id is sent. The reply is 200 with no body once the handler completes.
            var command = new ApagarJustificativaCommand { Id = id };
            await _sender.Send(command);
            return Ok();
        }

        #endregion
    }
}
