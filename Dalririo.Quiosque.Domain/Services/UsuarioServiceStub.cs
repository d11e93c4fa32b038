/*
 * Satisfies IUsuarioService only so the container has a default to resolve, and fails loudly when
 * it does. Every member throws NotImplementedException, and since the constructor already throws,
 * none of them can be reached through normal construction.
 */
using Dalririo.Quiosque.Domain.Interfaces.Services;
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Services
{
    /// <summary>
    /// Placeholder whose constructor throws, so any resolution of IUsuarioService fails until a
    /// real service is registered.
    /// </summary>
    internal class UsuarioServiceStub : IUsuarioService
    {
        public UsuarioServiceStub()
        {
            // The message names the extension method to call in Startup.
            throw new NotImplementedException($"{nameof(IUsuarioService)} não configurado, chame {nameof(Container.AddUsuarioService)} no Startup para configurar");
        }

        public bool Autenticado => throw new NotImplementedException();

        /// <summary>
        /// The async members throw synchronously instead of returning a faulted task, so a caller
        /// sees the exception at the call itself, before any await.
        /// </summary>
        public Task AdicionarTentativaLoginAsync(string usuario, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public Task<string> LoginAsync(string usuario, IEnumerable<Claim> claims, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public Task<string> SolicitarRecuperacaoSenhaAsync(string usuario, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        public Task<string> BuscarRecuperacaoSenhaAsync(string token, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The interface's default members EmpresaId, EstabelecimentoId, FuncionarioId and IsInRole
        /// all call BuscarClaims. Here they would therefore throw NotImplementedException rather
        /// than UnauthorizedException.
        /// </summary>
        public IEnumerable<Claim> BuscarClaims()
        {
            throw new NotImplementedException();
        }
    }
}
