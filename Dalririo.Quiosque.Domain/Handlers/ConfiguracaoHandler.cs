/*
 * Serves four MediatR requests on the kiosk settings. Reading builds view models from option
 * values taken once in the constructor. Saving gathers five sections, each keyed by its options
 * class's section name, and hands them to the configuration writer in a single call. The mail test
 * renders a template and sends it through the email service. The database test runs one employee
 * lookup. The option fields are only read after construction, so every handler method sees the
 * same values for the life of the instance.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Services.Templates;
using MediatR;
using Microsoft.Extensions.Options;

namespace Dalririo.Quiosque.Domain.Handlers
{
    /// <summary>
    /// Reads, saves and tests the kiosk settings. The option values are snapshots taken when this
    /// handler is built.
    /// </summary>
    public class ConfiguracaoHandler 
        : IRequestHandler<SalvarConfiguracaoCommand>,
            IRequestHandler<BuscarConfiguracaoCommand, ConfiguracaoViewModel>,
            IRequestHandler<TesteConfiguracaoEmailCommand>,
            IRequestHandler<TesteConfiguracaoBancoDadosCommand>
    {
        /// <summary>
        /// The only path by which settings are persisted. It receives a dictionary whose keys are
        /// section names and whose values are whole options objects.
        /// </summary>
        private readonly IConfigurationWriter _configurationWriter;
        private readonly BancoDadosOptions _bancoDadosOptions;
        private readonly EmailOptions _emailOptions;
        private readonly IntegracaoOptions _integracaoOptions;
        /// <summary>
        /// Read by both the read and the save handlers. Saving copies its user and password forward
        /// because the request carries only the admin email.
        /// </summary>
        private readonly AdminOptions _adminOptions;
        private readonly BaseUrlOptions _baseUrlOptions;
        private readonly IEmailService _emailService;
        private readonly IFuncionarioRepository _funcionarioRepository;
        /// <summary>
        /// Used only by the mail test to render the message body.
        /// </summary>
        private readonly TesteConfiguracaoMailTemplate _testeConfiguracaoMailTemplate;


        public ConfiguracaoHandler(
            IConfigurationWriter configurationWriter,
            IOptionsSnapshot<BancoDadosOptions> bancoDadosOptions,
            IOptionsSnapshot<EmailOptions> emailOptions,
            IOptionsSnapshot<IntegracaoOptions> integracaoOptions,
            IOptionsSnapshot<AdminOptions> adminOptions,
            IOptionsSnapshot<BaseUrlOptions> baseUrlOptions,
            IEmailService emailService,
            IFuncionarioRepository funcionarioRepository,
            TesteConfiguracaoMailTemplate testeConfiguracaoMailTemplate)
        {
            _configurationWriter = configurationWriter;
            // IOptionsSnapshot gives the values as they stood for the current scope, so a save
            // made in the same request is not reflected here.
            _bancoDadosOptions = bancoDadosOptions.Value;
            _emailOptions = emailOptions.Value;
            _integracaoOptions = integracaoOptions.Value;
            _adminOptions = adminOptions.Value;
            _baseUrlOptions = baseUrlOptions.Value;
            _emailService = emailService;
            _funcionarioRepository = funcionarioRepository;
            _testeConfiguracaoMailTemplate = testeConfiguracaoMailTemplate;
        }

        /// <summary>
        /// Nothing here is awaited, so the finished model is wrapped in a completed task. Of the
        /// admin section, only the email is exposed; the admin user and password stay out of the
        /// response.
        /// </summary>
        public Task<ConfiguracaoViewModel> Handle(BuscarConfiguracaoCommand request,
            CancellationToken cancellationToken)
        {
            return Task.FromResult(new ConfiguracaoViewModel
            {
                BancoDados = new ConfiguracaoBancoDadosViewModel(_bancoDadosOptions),
                Email = new ConfiguracaoEmailViewModel(_emailOptions),
                Integracao = new ConfiguracaoIntegracaoViewModel(_integracaoOptions),
                EmailAdmin = _adminOptions.Email,
                BaseUrl = new ConfiguracaoUrlViewModel(_baseUrlOptions)
            });
        }

        /// <summary>
        /// The request's BancoDados, Integracao, Email and BaseUrl objects are dereferenced with no
        /// null check, so a missing one throws NullReferenceException while the dictionary is being
        /// built. Admin credentials are the one part not taken from the request: they come from the
        /// current snapshot, so a save leaves them as they were.
        /// </summary>
        public async Task<Unit> Handle(SalvarConfiguracaoCommand request, CancellationToken cancellationToken)
        {
            // Every section is rebuilt from the request and passed to the writer as a whole. A
            // field left out of the request is written as its default, not kept.
            var configObject = new Dictionary<string, object>
            {
                [BancoDadosOptions.BancoDados] = new BancoDadosOptions
                {
                    Endereco = request.BancoDados.Endereco,
                    Nome = request.BancoDados.Nome,
                    Usuario = request.BancoDados.Usuario,
                    Senha = request.BancoDados.Senha,
                    Porta = request.BancoDados.Porta,
                    Tipo = request.BancoDados.Tipo,
                    Odbc = request.BancoDados.Odbc,
                },
                [IntegracaoOptions.Integracao] = new IntegracaoOptions
                {
                    LocalGravacaoLog = request.Integracao.LocalGravacaoLog,
                    GravarLog = request.Integracao.GravarLog,
                    LocalInstalacao = request.Integracao.LocalInstalacao,
                    DalririoCloud = request.Integracao.DalririoCloud,
                },
                [EmailOptions.Email] = new EmailOptions
                {
                    Endereco = request.Email.Endereco,
                    Usuario = request.Email.Usuario,
                    Senha = request.Email.Senha,
                    Smtp = request.Email.Smtp,
                    Porta = request.Email.Porta,
                    Ssl = request.Email.Ssl
                },
                [AdminOptions.Admin] = new AdminOptions
                {
                    Email = request.EmailAdmin,
                    Usuario = _adminOptions.Usuario,
                    Senha = _adminOptions.Senha
                },
                [BaseUrlOptions.BaseUrl] = new BaseUrlOptions()
                {
                    UrlApi = request.BaseUrl.UrlApi,
                    UrlAplicacao = request.BaseUrl.UrlAplicacao
                }    
            };

            // The writer is called only after every section has been built. An exception while
            // building the dictionary therefore happens before this call.
            await _configurationWriter.WriteAsync(configObject, cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Sends the mail with the settings given in the request, not the stored ones, so they can
        /// be checked before saving. Any send failure propagates to the caller.
        /// </summary>
        public async Task<Unit> Handle(TesteConfiguracaoEmailCommand request, CancellationToken cancellationToken)
        {
            const string assunto = "E-mail de teste de configuração | DALRIRIO - Portal do Colaborador";
            
            // The same subject string feeds the template options and the sent mail's subject, so
            // the rendered body and the subject line stay consistent.
            var emailConfiguracaoProperties = new TesteConfiguracaoMailTemplateOptions(assunto);
            var mensagem = await _testeConfiguracaoMailTemplate.BuildAsync(
                emailConfiguracaoProperties.GetProperties(),
                cancellationToken);
            
            // The MailAddress constructor throws on a null, empty or malformed address. That
            // failure surfaces before any connection to the SMTP server is attempted.
            await _emailService.SendTestMail(
                new MailAddress(request.Endereco),
                request.Usuario,
                request.Senha,
                request.Smtp,
                request.Porta,
                assunto,
                mensagem,
                true,
                request.Ssl,
                cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Success here means only that the lookup completed without an exception. Whether an
        /// employee was found is never checked, so an empty result still counts as a working
        /// connection.
        /// </summary>
        public async Task<Unit> Handle(TesteConfiguracaoBancoDadosCommand request, CancellationToken cancellationToken)
        {
            // The query only exercises the configured database connection and its result is
            // discarded. A connection error surfaces as an exception to the caller.
            await _funcionarioRepository.BuscarPorCpfAsync(1, cancellationToken);

            return Unit.Value;
        }
    }
}
