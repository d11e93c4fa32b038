/*
 * Routes notification requests to MediatR handlers. It can fetch one notification by id, change a
 * notification's status by id, or list notifications a page at a time using query-string filters.
 * All actions require the user role, and the controller keeps no state beyond the injected
 * ISender.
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
    public class NotificacaoController : ControllerBase
    {
        private readonly ISender _sender;
        public NotificacaoController(ISender sender)
        {
            _sender = sender;
        }

        [HttpGet("{id}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(NotificacaoViewModel), 200)]
        public async Task<IActionResult> BuscarPorIdAsync(int id)
        {
            var command = new BuscarNotificacaoPorIdCommand { Id = id };

            // The controller does no not-found check itself, so the outcome for an unknown id is
            // decided by the handler.
            var response = await _sender.Send(command);

            return Ok(response);
        }

        [HttpPut("{id}")]
        [ProducesResponseType(200)]
        public async Task<IActionResult> AlterarStatusAsync(int id)
        {
            // The PUT carries no body; the route id alone selects the record, and the handler
            // decides what the status becomes.
            var command = new AlterarStatusNotificacaoCommand { Id = id };

            await _sender.Send(command);

            return Ok();
        }

        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ListaPaginada<NotificacaoViewModel>), 200)]
        public async Task<IActionResult> BuscarAsync(
            [FromQuery] BuscarNotificacoesCommand command)
        {
            // Every query-string value is model-bound straight onto BuscarNotificacoesCommand, so
            // adding a settable property to that command adds a filter to this endpoint.
            var response = await _sender.Send(command);

            return Ok(response);
        }
    }
}
