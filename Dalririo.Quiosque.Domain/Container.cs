/*
 * Registers the domain layer in a service collection. Configuration sections become options,
 * MediatR handlers and FluentValidation validators are scanned from this assembly, and a
 * validation pipeline behavior wraps every request. Domain services are added with stub defaults.
 * AddQuiosque must run first, because it returns the only builder the other extensions accept.
 * Those extensions then swap the stub user service and configuration writer for real
 * implementations, or add mail templates.
 */
using Dalririo.Quiosque.Domain.Behaviors;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Services;
using Dalririo.Quiosque.Domain.Services.Templates;
using SolvaLio.CrossCutting.Criptografia;
using FluentValidation;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using System;
using System.Reflection;
using System.Security.Cryptography;

namespace Dalririo.Quiosque.Domain
{
    public static class Container
    {
        public static IQuiosqueServiceBuilder AddQuiosque(this IServiceCollection services,
            IConfiguration configuration,
            IHostEnvironment environment)
        {
            // opções (options)
            AddOptions(services, configuration);

            // Scanning uses only the assembly that holds Container, so handlers and validators in
            // other assemblies are not picked up by these two calls.
            var domainAssembly = typeof(Container).Assembly;

            // mediator (mediatr)
            services.AddMediatR(domainAssembly);

            // validations (fluentvalidation)
            services.AddValidatorsFromAssembly(domainAssembly, ServiceLifetime.Transient);
            // The open generic behavior is closed for each request type, so every MediatR request
            // passes through ValidationBehavior before reaching its handler.
            services.AddTransient(typeof(IPipelineBehavior<,>), typeof(ValidationBehavior<,>));

            // serviços (services)
            AddServices(services, environment);

            // The builder wraps this same collection, so chained calls keep registering into it.
            return new QuiosqueAppBuilder(services);
        }

        /// <summary>
        /// Swaps the stub IConfigurationWriter added by AddServices for T, or for the factory when
        /// one is given, with a transient lifetime.
        /// </summary>
        public static IQuiosqueServiceBuilder AddConfigurationWriter<T>(
            this IQuiosqueServiceBuilder builder,
            Func<IServiceProvider, T> implementationFactory = null)
            where T : class, IConfigurationWriter =>
            Add<IConfigurationWriter, T>(builder, implementationFactory, ServiceLifetime.Transient);

        /// <summary>
        /// Same swap for the stub IUsuarioService, also transient.
        /// </summary>
        public static IQuiosqueServiceBuilder AddUsuarioService<T>(
            this IQuiosqueServiceBuilder builder, Func<IServiceProvider, T> implementationFactory = null)
            where T : class, IUsuarioService =>
            Add<IUsuarioService, T>(builder, implementationFactory, ServiceLifetime.Transient);

        public static IQuiosqueServiceBuilder AddMailTemplate(this IQuiosqueServiceBuilder builder, Action<TemplateEmailOptions> options)
        {
            // ConfigureAll runs the action for every named instance of TemplateEmailOptions, not
            // only the default one.
            builder.Services.ConfigureAll(options);
            // The templates are registered as their concrete classes, with no interface, so
            // consumers must request the class itself.
            builder.Services.AddTransient<NovoUsuarioMailTemplate>();
            builder.Services.AddTransient<EsqueciSenhaMailTemplate>();
            builder.Services.AddTransient<TesteConfiguracaoMailTemplate>();
            return builder;
        }

        private static void AddServices(IServiceCollection services, IHostEnvironment environment)
        {
            services.AddTransient<IIntegracaoService, IntegracaoService>();
            services.AddTransient<IAnexoService, AnexoService>();

            // Only the Development environment gets EmailServiceStub; every other environment name
            // gets EmailService.
            if (environment.IsDevelopment())
            {
                services.AddTransient<IEmailService, EmailServiceStub>();
            }
            else
            {
                services.AddTransient<IEmailService, EmailService>();
            }

            // These are stub defaults. Because the builder comes only from AddQuiosque, they are
            // already present when AddUsuarioService or AddConfigurationWriter replaces them.
            services.AddTransient<IUsuarioService, UsuarioServiceStub>();
            services.AddTransient<IConfigurationWriter, ConfigurationWriterStub>();
        }

        private static void AddOptions(IServiceCollection services, IConfiguration configuration)
        {
            // Each options type binds the section named by its own constant.
            services.Configure<BancoDadosOptions>(configuration.GetSection(BancoDadosOptions.BancoDados));
            services.Configure<IntegracaoOptions>(configuration.GetSection(IntegracaoOptions.Integracao));
            services.Configure<EmailOptions>(configuration.GetSection(EmailOptions.Email));
            services.Configure<AdminOptions>(configuration.GetSection(AdminOptions.Admin));
            services.Configure<BaseUrlOptions>(configuration.GetSection(BaseUrlOptions.BaseUrl));

            // AnexoOptions.Caminho is read straight from the Base Dados:Empresa key, not from a
            // bound section.
            services
                .AddOptions<AnexoOptions>()
                .Configure<IConfiguration>((options, config) =>
                {
                    options.Caminho = config.GetValue<string>("Base Dados:Empresa");
                });

            // Options configure actions run in registration order, so this action runs after the
            // section binding above. It overwrites Tipo, Endereco, Nome, Usuario, Senha and Odbc
            // with values taken from the Base Dados keys.
            services
                .AddOptions<BancoDadosOptions>()
                .Configure<IConfiguration>((options, config) =>
                {
                    // The login is decrypted with Settings.KeyIni and split into user and
                    // password, and a blank result gives an empty user and password. For example,
                    // "user.pa.ss" gives Usuario "user" and Senha "pa.ss".
                    var login = config.GetValue<string>("Base Dados:Login").Descriptografar(Settings.KeyIni);
                    // Split at the first dot only, so a password keeps its own dots.
                    var loginParts = !string.IsNullOrWhiteSpace(login)
                        ? login.Split('.', 2)
                        : new string[] { string.Empty, string.Empty };

                    // Tipo is not decrypted, only lowercased. Because ToLower is called directly,
                    // the key must exist or resolving the options throws.
                    options.Tipo = config.GetValue<string>("Base Dados:BancoDados").ToLower();
                    options.Endereco = config.GetValue<string>("Base Dados:NumeroIPHost").Descriptografar(Settings.KeyIni);
                    options.Nome = config.GetValue<string>("Base Dados:DataBaseName").Descriptografar(Settings.KeyIni);
                    options.Usuario = loginParts[0];
                    // A login with no dot yields a single part, so Usuario gets the whole value
                    // and Senha is empty.
                    options.Senha = loginParts.Length > 1 ? loginParts[1] : string.Empty;
                    options.Odbc = config.GetValue<string>("Base Dados:DataSourceName").Descriptografar(Settings.KeyIni);
                });
        }

        /// <summary>
        /// Builds one descriptor for TService, from the factory when present or else from the
        /// TImplementation type. Replace then removes the first existing descriptor for TService
        /// and adds the new one. The default lifetime is Scoped, but both public callers pass
        /// Transient.
        /// </summary>
        private static IQuiosqueServiceBuilder Add<TService, TImplementation>(this IQuiosqueServiceBuilder builder,
            Func<IServiceProvider, TImplementation> implementationFactory = null,
            ServiceLifetime serviceLifetime = ServiceLifetime.Scoped)
            where TService : class
            where TImplementation : class, TService
        {
            var services = builder.Services;

            var descriptor = implementationFactory != null
                ? ServiceDescriptor.Describe(typeof(TService), implementationFactory, serviceLifetime)
                : ServiceDescriptor.Describe(typeof(TService), typeof(TImplementation), serviceLifetime);

            services.Replace(descriptor);
            return builder;
        }
    }
}
