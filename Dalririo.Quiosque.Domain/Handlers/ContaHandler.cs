/*
 * Handles the account commands sent through MediatR: login, password recovery, first-access
 * registration for employees without a password, profile lookup and password change. Employees are
 * read and saved through the funcionario repository and the unit of work. IUsuarioService issues
 * access tokens, counts login attempts, supplies the company, establishment and employee ids, and
 * stores the codes sent in e-mail links. Each code resolves to the employee's CPF as a string. The
 * request handlers mail the code in a link built from the configured base URL, the validate
 * handlers only check it, and the set-password handlers use it and then replace it once the new
 * password is committed.
 */
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Extensions;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Services.Templates;
using MediatR;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Dalririo.Quiosque.Domain.Handlers
{
    /// <summary>
    /// Each Handle overload is a separate MediatR handler. Those returning Unit report success by
    /// not throwing, and lookup failures surface as UnauthorizedException or NotFoundException.
    /// </summary>
    public class ContaHandler :
        IRequestHandler<LoginCommand, Result<string>>,
        IRequestHandler<SolicitarRecuperarSenhaUsuarioCommand>,
        IRequestHandler<RecuperarSenhaUsuarioCommand>,
        IRequestHandler<NovoUsuarioCommand>,
        IRequestHandler<BuscarPerfilCommand, PerfilViewModel>,
        IRequestHandler<AlterarSenhaCommand>,
        IRequestHandler<ValidarTokenRecuperarSenhaCommand, Result<string>>,
        IRequestHandler<ValidarTokenNovoUsuarioCommand, Result<string>>,
        IRequestHandler<NovoUsuarioCadastroSenhaCommand>
    {
        private readonly IFuncionarioRepository _funcionarioRepository;
        private readonly IUsuarioService _usuarioService;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IEmailService _emailService;
        private readonly NovoUsuarioMailTemplate _novoUsuarioMailTemplate;
        private readonly EsqueciSenhaMailTemplate _esqueciSenhaMailTemplate;
        private readonly BaseUrlOptions _baseUrlOptions;
        private readonly ILogger<ContaHandler> _logger;

        public ContaHandler(
            IFuncionarioRepository funcionarioRepository,
            IUsuarioService usuarioService,
            IUnitOfWork unitOfWork,
            IEmailService emailService,
            NovoUsuarioMailTemplate novoUsuarioMailTemplate,
            EsqueciSenhaMailTemplate esqueciSenhaMailTemplate,
            IOptionsSnapshot<BaseUrlOptions> baseUrlOptions,
            ILogger<ContaHandler> logger)
        {
            _funcionarioRepository = funcionarioRepository;
            _usuarioService = usuarioService;
            _unitOfWork = unitOfWork;
            _emailService = emailService;
            _novoUsuarioMailTemplate = novoUsuarioMailTemplate;
            _esqueciSenhaMailTemplate = esqueciSenhaMailTemplate;
            // The base URL is read from the options snapshot once here, so every link this handler
            // builds uses the value as it was when the handler was created.
            _baseUrlOptions = baseUrlOptions.Value;
            _logger = logger;
        }

        public async Task<Result<string>> Handle(LoginCommand request, CancellationToken cancellationToken)
        {
            // Strips every non-digit, so a formatted CPF such as 111.222.333-44 becomes
            // 11122233344. An input with no digits leaves an empty string, which fails the parse
            // below.
            var cpfSemFormatacao = Regex.Replace(request.Cpf, "[^0-9]", string.Empty);

            // A value that cannot be parsed as a long gets the same error as a wrong password, so
            // the response does not reveal which part was wrong. Leading zeros are lost in the
            // parse, so the CPF string later passed to the user service has none.
            if (!long.TryParse(cpfSemFormatacao, out var cpf))
                throw new UnauthorizedException(Strings.UsuarioEOuSenhaIncorretos);

            var funcionario = await _funcionarioRepository.BuscarPorCpfAsync(cpf, cancellationToken);

            // The attempt is recorded before the employee and password are checked, so failed and
            // successful logins are both counted.
            await _usuarioService.AdicionarTentativaLoginAsync(cpf.ToString(), cancellationToken);

            // An unknown CPF and a wrong password throw the same exception and message.
            if (funcionario is null || !funcionario.CompararSenha(request.Senha))
                throw new UnauthorizedException(Strings.UsuarioEOuSenhaIncorretos);

            // The claims carry the employee's role, name, company, establishment, registration
            // number and PIS number, and the user service turns them into the access token
            // returned below.
            var accessToken = await _usuarioService.LoginAsync(cpf.ToString(), new[]
                {
                new Claim(ClaimTypes.Role, WpeRoles.User),
                new Claim(ClaimTypes.Name, funcionario.Nome),
                new Claim(WpeClaimTypes.EmpresaId, funcionario.Empresa.Id.ToString()),
                new Claim(WpeClaimTypes.EstabelecimentoId, funcionario.EstabelecimentoId.ToString()),
                new Claim(WpeClaimTypes.Matricula, funcionario.Matricula.ToString()),
                new Claim(WpeClaimTypes.Pis, funcionario.Pis.Numero.ToString())
                },
                cancellationToken
            );

            return new Result<string>(true, accessToken);
        }

        public async Task<Unit> Handle(SolicitarRecuperarSenhaUsuarioCommand request, CancellationToken cancellationToken)
        {
            // When no employee has this e-mail, the method returns without error and sends
            // nothing, so the caller gets the same result either way.
            var funcionario = await _funcionarioRepository.BuscarPorEmailAsync(request.Email, cancellationToken);

            if (funcionario is not null)
            {
                // The code is stored against the CPF string, which the recovery and validation
                // handlers later read back and parse.
                var token = await _usuarioService.SolicitarRecuperacaoSenhaAsync(funcionario.Cpf.ToString(), cancellationToken);

                var assunto = "Restaurar senha";
                // Only the first space-separated word of the name is used for the greeting,
                // lowercased and then passed through ToTitleCase.
                var nomeFuncionario = funcionario.Nome.Split(' ')[0].ToLower().ToTitleCase();
                // The code becomes the last segment of the hash route that the front end opens to
                // set a new password.
                var link = $"{_baseUrlOptions.UrlAplicacao}/#/conta/nova-senha/{token}";

                _logger.LogWarning("Envio e-mail: Solicitação de recuperação de senha");

                var options = new EsqueciSenhaMailTemplateOptions(assunto, nomeFuncionario, link);
                // The template receives the subject, first name and link as properties and returns
                // the HTML body that is mailed to the requested address.
                var html = await _esqueciSenhaMailTemplate.BuildAsync(options.GetProperties(), cancellationToken);

                await _emailService.SendMail(new System.Net.Mail.MailAddress(request.Email), assunto, html, true, cancellationToken);
            }

            return Unit.Value;
        }

        public async Task<Unit> Handle(RecuperarSenhaUsuarioCommand request, CancellationToken cancellationToken)
        {
            // Looks up the CPF stored for this code; null means nothing is stored for it.
            var code = await _usuarioService.BuscarRecuperacaoSenhaAsync(request.Code, cancellationToken);

            if (code is null)
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            // A stored value that is not numeric skips the update, and the method returns without
            // error.
            if (long.TryParse(code, out var cpf))
            {
                var funcionario = await _funcionarioRepository.BuscarPorCpfAsync(cpf, cancellationToken);

                if (funcionario is null)
                    throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

                // The change is saved only on commit.
                funcionario.AlterarSenha(request.NovaSenha);
                _funcionarioRepository.Atualizar(funcionario);

                await _unitOfWork.CommitAsync(cancellationToken);

                // A new code, never sent, replaces the used one, so the link works only once.
                await _usuarioService.SolicitarRecuperacaoSenhaAsync(code, cancellationToken);
            }

            return Unit.Value;
        }

        public async Task<Result<string>> Handle(ValidarTokenRecuperarSenhaCommand request, CancellationToken cancellationToken)
        {
            // Only checks that the code resolves to an existing employee, and leaves the code in
            // place so the set-password request can still use it. A null code fails the parse and
            // gets the same NotFound error as an unknown CPF.
            var code = await _usuarioService.BuscarRecuperacaoSenhaAsync(request.Code, cancellationToken);

            if (!long.TryParse(code, out var cpf))
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            var funcionario = await _funcionarioRepository.BuscarPorCpfAsync(cpf, cancellationToken);

            if (funcionario is null)
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            return new Result<string>(true, string.Empty);
        }

        public async Task<Unit> Handle(NovoUsuarioCommand request, CancellationToken cancellationToken)
        {
            // The invitation goes only to an employee found by this e-mail whose password is null
            // or empty. Anyone else gets no mail and no error.
            var funcionario = await _funcionarioRepository.BuscarPorEmailAsync(request.Email, cancellationToken);

            if (funcionario is not null)
            {
                if (funcionario.Senha is null || funcionario.Senha == string.Empty)
                {
                    // Uses the same code store as password recovery, so this link differs only in
                    // its route, novo-usuario instead of nova-senha.
                    var token = await _usuarioService.SolicitarRecuperacaoSenhaAsync(funcionario.Cpf.ToString(), cancellationToken);

                    var assunto = "Novo usuário";
                    var nomeFuncionario = funcionario.Nome.Split(' ')[0].ToLower().ToTitleCase();
                    var link = $"{_baseUrlOptions.UrlAplicacao}/#/conta/novo-usuario/{token}";

                    _logger.LogWarning("Envio e-mail: Novo usuário");

                    var options = new NovoUsuarioMailTemplateOptions(assunto, nomeFuncionario, link);
                    var html = await _novoUsuarioMailTemplate.BuildAsync(options.GetProperties(), cancellationToken);

                    await _emailService.SendMail(new System.Net.Mail.MailAddress(request.Email), assunto, html, true, cancellationToken);
                }
            }

            return Unit.Value;
        }

        public async Task<Result<string>> Handle(ValidarTokenNovoUsuarioCommand request, CancellationToken cancellationToken)
        {
            // Runs the same checks against the same store as the recovery-code validation, so a
            // code from either e-mail passes both.
            var code = await _usuarioService.BuscarRecuperacaoSenhaAsync(request.Code, cancellationToken);

            if (!long.TryParse(code, out var cpf))
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            var funcionario = await _funcionarioRepository.BuscarPorCpfAsync(cpf, cancellationToken);

            if (funcionario is null)
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            return new Result<string>(true, string.Empty);
        }

        public async Task<Unit> Handle(NovoUsuarioCadastroSenhaCommand request, CancellationToken cancellationToken)
        {
            var code = await _usuarioService.BuscarRecuperacaoSenhaAsync(request.Code, cancellationToken);

            // Unlike the recovery handler, a non-numeric or null stored value throws NotFound here
            // instead of returning quietly.
            if (!long.TryParse(code, out var cpf))
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            var funcionario = await _funcionarioRepository.BuscarPorCpfAsync(cpf, cancellationToken);

            if (funcionario is null)
                throw new NotFoundException(Strings.CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente);

            funcionario.AlterarSenha(request.NovaSenha);
            _funcionarioRepository.Atualizar(funcionario);

            await _unitOfWork.CommitAsync(cancellationToken);

            // As in the recovery, the used code is replaced so it works only once.
            await _usuarioService.SolicitarRecuperacaoSenhaAsync(code, cancellationToken);

            return Unit.Value;
        }

        public Task<PerfilViewModel> Handle(BuscarPerfilCommand request, CancellationToken cancellationToken)
        {
            // The three ids come from the user service rather than the request, and the
            // repository's task is returned without being awaited here.
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            return _funcionarioRepository.BuscarPerfilAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);
        }

        public async Task<Unit> Handle(AlterarSenhaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // Loads the employee by the same three ids from the user service. The new password is
            // saved only when the unit of work commits.
            var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);
            funcionario.AlterarSenha(request.NovaSenha);
            _funcionarioRepository.Atualizar(funcionario);

            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }
    }
}
