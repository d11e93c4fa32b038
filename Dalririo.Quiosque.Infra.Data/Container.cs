/*
 * Registers the data layer in the dependency injection container: the EF Core context, a unit of
 * work over it and one scoped repository per domain repository interface. WpeContext gets
 * AddDbContext's default scoped lifetime, and DbContext is forwarded to that same instance. Within
 * a scope, UnitOfWork and anything else asking for DbContext therefore share one change tracker,
 * and CommitAsync saves what was tracked there. The builder is returned so calls can be chained.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Infra.Data.Repositories;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Dalririo.Quiosque.Infra.Data
{
    public static class Container
    {
        public static IQuiosqueServiceBuilder AddDatabase(this IQuiosqueServiceBuilder builder)
        {
            var services = builder.Services;

            services.AddDbContext<WpeContext>();
            // Resolves to the scope's WpeContext rather than creating a new context. A separate
            // registration would give UnitOfWork its own context, whose SaveChanges would not see
            // changes made on WpeContext.
            services.AddTransient<DbContext>(provider => provider.GetRequiredService<WpeContext>());

            // Transient, yet each instance only wraps the scope's one context, so any number of
            // them commit the same changes.
            services.AddTransient<IUnitOfWork, UnitOfWork>();

            services.AddScoped<IFuncionarioRepository, FuncionarioRepository>();
            services.AddScoped<IPeriodoRepository, PeriodoRepository>();
            services.AddScoped<IStatusDiaRepository, StatusDiaRepository>();
            services.AddScoped<IHorarioRepository, HorarioRepository>();
            services.AddScoped<IMovimentoBancoHorasRepository, MovimentoBancoHorasRepository>();
            services.AddScoped<IJustificativaRepository, JustificativaRepository>();
            services.AddScoped<IMovimentoRepository, MovimentoRepository>();
            services.AddScoped<INotificacaoRepository, NotificacaoRepository>();
            services.AddScoped<IMarcacaoRepository, MarcacaoRepository>();
            services.AddScoped<IAprovacaoDocumentoRepository, AprovacaoDocumentoRepository>();
            services.AddScoped<ISolicitacaoRepository, SolicitacaoRepository>();
            services.AddScoped<IFolhaRepository, FolhaRepository>();
            services.AddScoped<IVariavelDinamicaRepository, VariavelDinamicaRepository>();
            services.AddScoped<IFuncionarioConfiguracaoRepository, FuncionarioConfiguracaoRepository>();
            services.AddScoped<ILicencaRepository, LicencaRepository>();

            return builder;
        }
    }
}
