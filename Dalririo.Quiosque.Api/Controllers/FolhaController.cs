/*
 * Read endpoints for payroll sheets: a single sheet by period and movement type, a paged list
 * filtered by query parameters, and a report download. Each action builds or binds a MediatR
 * command and returns the handler's result. The report action turns the result into a file
 * response.
 */
using Microsoft.AspNetCore.Authorization;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using MediatR;
using System;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(Roles = WpeRoles.User)]
    public class FolhaController : ControllerBase
    {
        private readonly ISender _sender;

        public FolhaController(ISender sender)
        {
            _sender = sender;
        }

        [HttpGet("{periodoId}/{tipoMovimento}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(FolhaViewModel), 200)]
        public async Task<IActionResult> BuscarFolhaAsync(
            [FromRoute] long periodoId,
            [FromRoute]int tipoMovimento)
        {
            // The command is built entirely from the route, so there is nothing from the body or
            // query to merge.
            var command = new BuscarFolhaCommand
            {
                PeriodoId = periodoId,
                TipoMovimento = tipoMovimento
            };

            var response = await _sender.Send(command);

            return Ok(response);
        }

        /// <summary>
        /// All filter and paging values bind from the query string into the command.
        /// </summary>
        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<FolhaListaViewModel>), 200)]
        public async Task<IActionResult> BuscarListaAsync([FromQuery]BuscarListaFolhaCommand command)
        {

            var response = await _sender.Send(command);

            return Ok(response);
        }

        /// <summary>
        /// The declared PDF type is only documentation; the actual content type is whatever
        /// MimeType the handler returns.
        /// </summary>
        [HttpGet("{periodoId}/{tipoMovimento}/Relatorio")]
        [Produces("application/pdf")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> GerarRelatorioAsync(
            [FromRoute] long periodoId,
            [FromRoute] int tipoMovimento)
        {
            var command = new GerarRelatorioFolhaCommand
            {
                PeriodoId = periodoId,
                TipoMovimento = tipoMovimento
            };

            var response = await _sender.Send(command);

            // Giving a download name makes the response an attachment. Dados, MimeType and
            // NomeArquivo all come from the handler's result.
            return File(response.Dados, response.MimeType, response.NomeArquivo);
        }
    }
}
