/*
 * Contract for the signed-in user's session: login, login-attempt tracking, password recovery
 * tokens and claim lookup, with default members that derive ids and role checks from whatever
 * BuscarClaims returns.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Exceptions;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Services
{
    public interface IUsuarioService
    {
        bool Autenticado { get; }

        Task AdicionarTentativaLoginAsync(string usuario, CancellationToken cancellationToken = default);

        Task<string> LoginAsync(string usuario, IEnumerable<Claim> claims, CancellationToken cancellationToken = default);

        Task<string> SolicitarRecuperacaoSenhaAsync(string usuario, CancellationToken cancellationToken = default);

        Task<string> BuscarRecuperacaoSenhaAsync(string token, CancellationToken cancellationToken = default);

        IEnumerable<Claim> BuscarClaims();

        /// <summary>
        /// Each id reads the first claim of its type and parses it as long; a missing claim throws
        /// UnauthorizedException, while a non-numeric value makes long.Parse throw FormatException.
        /// </summary>
        internal long EmpresaId => long.Parse(BuscarClaims().FirstOrDefault(c => c.Type == WpeClaimTypes.EmpresaId)?.Value ?? throw new UnauthorizedException("Usuário inválido"));

        internal long EstabelecimentoId => long.Parse(BuscarClaims().FirstOrDefault(c => c.Type == WpeClaimTypes.EstabelecimentoId)?.Value ?? throw new UnauthorizedException("Usuário inválido"));

        internal long FuncionarioId => long.Parse(BuscarClaims().FirstOrDefault(c => c.Type == WpeClaimTypes.Matricula)?.Value ?? throw new UnauthorizedException("Usuário inválido"));

        /// <summary>
        /// Matches ClaimTypes.Role claims by exact, case-sensitive value; with no claims the result
        /// is false.
        /// </summary>
        bool IsInRole(string role) => BuscarClaims().Any(c => c.Type == ClaimTypes.Role && c.Value == role);
    }
}
