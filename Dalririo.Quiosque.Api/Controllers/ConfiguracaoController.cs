/*
 * Admin configuration API covering login, reading and saving settings, password change and
 * recovery, and connection tests for the database and email, each forwarding a command through
 * MediatR. The class-level Authorize limits every action to WpeRoles.Admin, and AllowAnonymous
 * opens only login and the three recovery endpoints, so a new action is admin-only unless marked
 * otherwise. Recovery is split into requesting it, validating a code and setting the new password,
 * with the code taken from the route in the last two. Actions that ignore the handler's result
 * answer a fixed successful Result once the send completes, and an exception from a handler passes
 * through uncaught.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("[controller]")]
    [Authorize(Roles = WpeRoles.Admin)]
    public class ConfiguracaoController : ControllerBase
    {
        private readonly ISender _sender;

        public ConfiguracaoController(ISender sender)
        {
            _sender = sender;
        }

        /// <summary>
        /// Realiza o processo de login do admin.
        /// </summary>
        /// <param name="command">Parâmetros de login do admin.</param>
        [HttpPost]
        [AllowAnonymous]
        [Route("Login")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result<string>), 200)]
        public async Task<IActionResult> LoginAsync(LoginAdminCommand command)
        {
            // The handler returns a Result whose IsValid decides the status: an invalid login
            // yields 401 with that same Result as the body, otherwise 200.
            var response = await _sender.Send(command);
            if (!response.IsValid)
            {
                return Unauthorized(response);
            }

            return Ok(response);
        }

        /// <summary>
        /// Busca os dados de configuração.
        /// </summary>
        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(ConfiguracaoViewModel), 200)]
        public async Task<IActionResult> BuscarConfiguracoesAsync()
        {
            var command = new BuscarConfiguracaoCommand();
            var response = await _sender.Send(command);
            return Ok(response);
        }

        /// <summary>
        /// Salva os dados de configuração.
        /// </summary>
        /// <param name="command">Parametros de configuração a serem salvos.</param>
        [HttpPost]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> SalvarConfiguracoesAsync(SalvarConfiguracaoCommand command)
        {
            // The handler's outcome is not inspected; once Send returns, the reply is always
            // Result(true).
            await _sender.Send(command);
            return Ok(new Result(true));
        }

        /// <summary>
        /// Alterar a senha do Admin
        /// </summary>
        [HttpPut("Senha")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> AlterarSenhaAsync(AlterarSenhaAdminCommand command)
        {
            await _sender.Send(command);
            return Ok(new Result(true));
        }

        /// <summary>
        /// Solicita recuperar a senha do Admin
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("Senha/Recuperar")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> SolicitarRecuperacaoSenhaAsync(SolicitarRecuperarSenhaAdminCommand command)
        {
            await _sender.Send(command);
            // The text is the same whether or not the email matches an account, so the response
            // does not reveal which addresses are registered.
            return Ok(new Result(true, "Solicitação efetuada com sucesso. Se esse email estiver vinculado ao seu cadastro você receberá as instruções de recuperação da sua senha"));
        }

        /// <summary>
        /// Recuperar a senha do usuário.
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        [Route("Senha/Recuperar/{code}")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> RecuperarSenhaAsync([FromRoute] string code, RecuperarSenhaAdminCommand command)
        {
            // Copies the code from the URL path into the command through SetCode before sending.
            command.SetCode(code);

            await _sender.Send(command);
            return Ok(new Result(true));
        }


        /// <summary>
        /// Valida o código de recuperação de senha do usuário.
        /// </summary>
        [HttpGet("Senha/Recuperar/Validar/{code}")]
        [AllowAnonymous]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> ValidarTokenRecuperarSenhaAsync([FromRoute] string code)
        {
            var command = new ValidarTokenRecuperarSenhaAdminCommand();
            command.SetCode(code);

            // The explicit type argument makes Send return Result<string>, so the command must be
            // a request of that response type; the result is returned as 200 whatever it contains.
            var response = await _sender.Send<Result<string>>(command);
            return Ok(response);
        }

        /// <summary>
        /// Tester a conexão de banco de dados.
        /// </summary>
        [HttpPost("Teste/BancoDados")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> ValidarConfiguracaoBancoDadosAsync(TesteConfiguracaoBancoDadosCommand command)
        {
            // The success text is sent only if Send returns; an exception from the test propagates
            // and this line is not reached.
            await _sender.Send(command);
            return Ok(new Result(true, "Teste de envio de conexão com banco de dados realizado com sucesso!"));
        }

        /// <summary>
        /// Tester a conexão de email.
        /// </summary>
        [HttpPost("Teste/Email")]
        [Produces("application/json")]
        [ProducesResponseType(typeof(Result), 200)]
        public async Task<IActionResult> ValidarConfiguracaoEmailAsync(TesteConfiguracaoEmailCommand command)
        {
            // Same pattern as the database test: reaching this line means the email test handler
            // returned without throwing.
            await _sender.Send(command);
            return Ok(new Result(true, "Teste de envio de e-mail realizado com sucesso!"));
        }
    }
}
