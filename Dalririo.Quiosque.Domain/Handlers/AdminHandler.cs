/*
 * Handles the administrator's login, password change and password recovery. The administrator's
 * user, password and email come from the AdminOptions configuration rather than from a user table.
 * A password change writes a new AdminOptions section back through the configuration writer.
 * Recovery runs in three requests: an emailed link that carries a code, a check of that code, and
 * the setting of the new password. The code is created, looked up and replaced through the user
 * service.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Services.Templates;
using MediatR;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System.Net.Mail;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class AdminHandler : IRequestHandler<LoginAdminCommand, Result<string>>,
                               IRequestHandler<AlterarSenhaAdminCommand, Unit>,
                               IRequestHandler<SolicitarRecuperarSenhaAdminCommand, Unit>,
                               IRequestHandler<RecuperarSenhaAdminCommand, Unit>,
                               IRequestHandler<ValidarTokenRecuperarSenhaAdminCommand, Result<string>>
    {
        /// <summary>
        /// Read once from the options snapshot in the constructor, so every handler method in this
        /// instance compares against and copies the same values.
        /// </summary>
        private readonly AdminOptions _adminOptions;
        private readonly IConfigurationWriter _configurationWriter;
        private readonly IUsuarioService _usuarioService;
        private readonly IEmailService _emailService;
        private readonly EsqueciSenhaMailTemplate _esqueciSenhaMailTemplate;
        private readonly BaseUrlOptions _baseUrlOptions;

        public AdminHandler(IOptionsSnapshot<AdminOptions> adminOptions, IConfigurationWriter configurationWriter, IUsuarioService usuarioService, IEmailService emailService, EsqueciSenhaMailTemplate esqueciSenhaMailTemplate, IOptionsSnapshot<BaseUrlOptions> baseUrlOptions)
        {
            _adminOptions = adminOptions.Value;
            _configurationWriter = configurationWriter;
            _usuarioService = usuarioService;
            _emailService = emailService;
            _esqueciSenhaMailTemplate = esqueciSenhaMailTemplate;
            _baseUrlOptions = baseUrlOptions.Value;
        }

        public async Task<Result<string>> Handle(LoginAdminCommand request, CancellationToken cancellationToken)
        {
            // Called before the credentials are compared, so it runs for every attempt, including
            // ones that then fail.
            await _usuarioService.AdicionarTentativaLoginAsync(request.Usuario, cancellationToken);

            // Plain equality against the configured user and password. Any mismatch, including a
            // null field in the request, ends in UnauthorizedException.
            if (request.Usuario != _adminOptions.Usuario || request.Senha != _adminOptions.Senha)
            {
                throw new UnauthorizedException(Strings.UsuarioEOuSenhaIncorretos);
            }

            // The token carries only the Admin role claim. The handler returns it unchanged as the
            // result's data.
            var token = await _usuarioService.LoginAsync(request.Usuario, new[] { new Claim(ClaimTypes.Role, WpeRoles.Admin) }, cancellationToken);
            return new Result<string>(true, token, null);
        }

        public async Task<Unit> Handle(AlterarSenhaAdminCommand request, CancellationToken cancellationToken)
        {
            // The whole section is rewritten, so Email and Usuario are copied from the current
            // options to keep them while only Senha changes.
            await _configurationWriter.WriteAsync(AdminOptions.Admin, new AdminOptions
            {
                Email = _adminOptions.Email,
                Usuario = _adminOptions.Usuario,
                Senha = request.NovaSenha
            }, cancellationToken);

            return Unit.Value;
        }

        public async Task<Unit> Handle(SolicitarRecuperarSenhaAdminCommand request, CancellationToken cancellationToken)
        {
            // When the email does not match, nothing is sent and the method still returns Unit.
            // The caller gets the same response either way.
            if (_adminOptions.Email == request.Email)
            {
                var token = await _usuarioService.SolicitarRecuperacaoSenhaAsync(_adminOptions.Usuario, cancellationToken);
                var assunto = "Restaurar senha admin";
                var nome = "Administrador(a)";
                // The link is the application base URL, then "/#/conta/nova-senha/", then the
                // token, so the token ends up as the last path segment of the client route.
                var url = _baseUrlOptions.UrlAplicacao + "/#/conta/nova-senha/" + token;
                var esqueciSenhaMailTemplateOptions = new EsqueciSenhaMailTemplateOptions(assunto, nome, url);
                var messageBody = await _esqueciSenhaMailTemplate.BuildAsync(esqueciSenhaMailTemplateOptions.GetProperties(), cancellationToken);
                await _emailService.SendMail(new MailAddress(_adminOptions.Email), assunto, messageBody, true, cancellationToken);
            }

            return Unit.Value;
        }

        public async Task<Unit> Handle(RecuperarSenhaAdminCommand request, CancellationToken cancellationToken)
        {
            // An unknown code gives null, which is turned into NotFoundException before any
            // configuration is written.
            var recuperacao = await _usuarioService.BuscarRecuperacaoSenhaAsync(request.Code, cancellationToken);

            if (recuperacao == null)
            {
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);
            }

            // Same full-section rewrite as the password change, keeping Email and Usuario.
            await _configurationWriter.WriteAsync(AdminOptions.Admin, new AdminOptions
            {
                Email = _adminOptions.Email,
                Usuario = _adminOptions.Usuario,
                Senha = request.NovaSenha
            }, cancellationToken);

            // A new code, never sent, replaces the used one, so the link works only once.
            await _usuarioService.SolicitarRecuperacaoSenhaAsync(recuperacao, cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Only checks that the code exists. On success it returns an empty string as data, and an
        /// unknown code throws NotFoundException.
        /// </summary>
        public async Task<Result<string>> Handle(ValidarTokenRecuperarSenhaAdminCommand request, CancellationToken cancellationToken)
        {
            var recuperacao = await _usuarioService.BuscarRecuperacaoSenhaAsync(request.Code, cancellationToken);

            if (recuperacao == null)
            {
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);
            }

            return new Result<string>(true, string.Empty, null);
        }
    }
}
