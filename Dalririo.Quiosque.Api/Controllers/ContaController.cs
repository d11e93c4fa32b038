/*
 * Account endpoints for login, self-registration, password change, password recovery and profile
 * lookup. Each action builds or receives a MediatR command and hands it to the injected ISender,
 * and that command's handler does the work. Registration and recovery are two-step flows. The
 * first call sends instructions, and later calls carry a code in the route that is copied into the
 * command before dispatch. Every action requires the user role except those marked AllowAnonymous.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Authorization;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(Roles = WpeRoles.User)]
    public class ContaController : ControllerBase
    {
        /// <summary>
        /// Dispatcher that routes each command to its handler; the one collaborator shared by all
        /// actions.
        /// </summary>
        private readonly ISender _sender;

        public ContaController(ISender sender)
        {
            _sender = sender;
        }

        /// <summary>
        /// Open to anonymous callers so a token can be obtained; the handler's Result&lt;string&gt;
        /// is returned unchanged with status 200.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("Login")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result<string>), 200)]
        public async Task<IActionResult> LoginAsync(LoginCommand command)
        {
            var response = await _sender.Send(command);

            return Ok(response);
        }

        #region Usuario

        /// <summary>
        /// The handler's outcome is discarded. Any request that completes without an exception gets
        /// the same fixed message, so the reply does not show whether the e-mail matched an
        /// account.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("Usuario/Novo")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> NovoUsuarioAsync(NovoUsuarioCommand command)
        {
            await _sender.Send(command);

            return Ok(new Result(true,
                "Se esse e-mail estiver vinculado ao seu cadastro você receberá as instruções de acesso."));
        }

        /// <summary>
        /// Second step of registration: checks the code from the link and returns the handler's
        /// Result as is.
        /// </summary>
        [HttpGet("Usuario/Novo/{code}")]
        [AllowAnonymous]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> ValidarTokenNovoUsuarioAsync([FromRoute] string code)
        {
            // The command is built here rather than bound, so the route code is its only input.
            var command = new ValidarTokenNovoUsuarioCommand();
            command.SetCode(code);

            var response = await _sender.Send(command);

            return Ok(response);
        }

        /// <summary>
        /// Final registration step: the body carries the password and the code comes from the
        /// route.
        /// </summary>
        [HttpPut]
        [Route("Usuario/Novo/Senha/{code}")]
        [AllowAnonymous]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> NovoUsuarioCadastroSenhaAsync([FromRoute] string code,
            NovoUsuarioCadastroSenhaCommand command)
        {
            // Must run before Send. The route value replaces whatever the body bound, so the route
            // code is the one the handler sees.
            command.SetCode(code);

            await _sender.Send(command);

            return Ok(new Result(true));
        }

        #endregion

        #region Senha

        /// <summary>
        /// Not anonymous, so only an authenticated user can reach it. No user identity is passed in
        /// by the controller.
        /// </summary>
        [HttpPut]
        [Route("Senha")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> AlterarSenhaAsync(AlterarSenhaCommand command)
        {
            await _sender.Send(command);

            return Ok(new Result(true));
        }

        #endregion

        #region Recuperar-Senha

        /// <summary>
        /// Like registration, the reply is a fixed message regardless of the handler's result, as
        /// long as no exception is thrown.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("Senha/Recuperar")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> SolicitarRecuperacaoSenhaAsync(SolicitarRecuperarSenhaUsuarioCommand command)
        {
            await _sender.Send(command);

            return Ok(new Result(true,
                "Solicitação efetuada com sucesso. Se esse e-mail estiver vinculado ao seu cadastro você receberá as instruções de recuperação da sua senha."));
        }

        /// <summary>
        /// Overload with the same name as the request step. Routing tells them apart by the extra
        /// {code} segment, and this one completes recovery with the new password in the body.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("Senha/Recuperar/{code}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> SolicitarRecuperacaoSenhaAsync([FromRoute] string code,
            RecuperarSenhaUsuarioCommand command)
        {
            // The code is copied from the route before dispatch so the handler can tie the new
            // password to the recovery request.
            command.SetCode(code);
            await _sender.Send(command);
            return Ok(new Result(true, "Senha nova criada com sucesso!"));
        }

        /// <summary>
        /// Lets a client check a recovery code before showing the new-password form. It returns the
        /// handler's Result unchanged.
        /// </summary>
        [HttpGet("Senha/Recuperar/Validar/{code}")]
        [AllowAnonymous]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> ValidarTokenRecuperarSenhaAsync([FromRoute] string code)
        {
            var command = new ValidarTokenRecuperarSenhaCommand();
            command.SetCode(code);

            var response = await _sender.Send(command);

            return Ok(response);
        }

        #endregion

        #region Usuário

        /// <summary>
        /// GET on the controller root; requires authentication and sends an empty command.
        /// </summary>
        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(PerfilViewModel), 200)]
        public async Task<IActionResult> BuscarPerfilAsync()
        {
            var command = new BuscarPerfilCommand();

            var response = await _sender.Send(command);

            return Ok(response);
        }

        #endregion
    }
}
