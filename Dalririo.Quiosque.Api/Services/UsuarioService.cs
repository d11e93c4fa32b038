/*
 * Gives the signed-in user's identity, issues JWTs and keeps password-recovery codes. A token
 * carries exactly the claims passed in, expires eight hours after it is issued and is signed with
 * HMAC-SHA256 over Settings.JwtKey, the key Program validates with. Recovery codes sit in a static
 * dictionary keyed by user, shared by every instance and lost on restart. An expired code is
 * skipped on lookup but stays stored until the same user asks again.
 */
using Dalririo.Quiosque.Domain;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.JsonWebTokens;
using Microsoft.IdentityModel.Tokens;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Services
{
    /// <summary>
    /// Current user from the request's token, JWT sign-in and the password-recovery codes, kept in
    /// memory per user until they expire.
    /// </summary>
    public class UsuarioService : IUsuarioService
    {
        private static readonly TimeSpan ValidadeToken = TimeSpan.FromHours(8);
        private static readonly TimeSpan ValidadeRecuperacao = TimeSpan.FromHours(1);
        private static readonly ConcurrentDictionary<string, RecuperacaoSenha> _recuperacoes = new();

        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ILogger<UsuarioService> _logger;

        public UsuarioService(IHttpContextAccessor httpContextAccessor, ILogger<UsuarioService> logger)
        {
            _httpContextAccessor = httpContextAccessor;
            _logger = logger;
        }

        /// <summary>
        /// False outside a request, where HttpContext is null, and for an anonymous request.
        /// </summary>
        public bool Autenticado => _httpContextAccessor.HttpContext?.User.Identity?.IsAuthenticated ?? false;

        public IEnumerable<Claim> BuscarClaims() => _httpContextAccessor.HttpContext?.User.Claims ?? Enumerable.Empty<Claim>();

        /// <summary>
        /// Only writes an Information log entry and completes at once.
        /// </summary>
        public Task AdicionarTentativaLoginAsync(string usuario, CancellationToken cancellationToken = default)
        {
            _logger.LogInformation("Tentativa de login de {usuario}", usuario);
            return Task.CompletedTask;
        }

        public Task<string> LoginAsync(string usuario, IEnumerable<Claim> claims, CancellationToken cancellationToken = default)
        {
            var token = new JsonWebTokenHandler().CreateToken(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(claims),
                Expires = DateTime.UtcNow.Add(ValidadeToken),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Settings.JwtKey), SecurityAlgorithms.HmacSha256)
            });

            return Task.FromResult(token);
        }

        public Task<string> SolicitarRecuperacaoSenhaAsync(string usuario, CancellationToken cancellationToken = default)
        {
            // 16 bytes from the cryptographic generator become a 32-character uppercase hex code.
            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(16));
            // Overwrites any earlier code for the same user, so only the newest one is accepted.
            _recuperacoes[usuario] = new RecuperacaoSenha(DateTime.UtcNow.Add(ValidadeRecuperacao), token);
            return Task.FromResult(token);
        }

        public Task<string> BuscarRecuperacaoSenhaAsync(string token, CancellationToken cancellationToken = default)
        {
            // Scans every stored code with a case-sensitive comparison. A matching code stays
            // usable until it expires or the user requests a new one; null when nothing matches.
            var usuario = _recuperacoes
                .Where(r => r.Value.Token == token && r.Value.DataExpiracaoToken > DateTime.UtcNow)
                .Select(r => r.Key)
                .FirstOrDefault();

            return Task.FromResult(usuario);
        }
    }
}
