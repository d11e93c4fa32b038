/*
 * Immutable pairing of a token string with its expiry time.
 */
using System;

namespace Dalririo.Quiosque.Api.Services
{
    /// <summary>
    /// Positional record: instances with equal expiry and token compare equal.
    /// </summary>
    record RecuperacaoSenha (DateTime DataExpiracaoToken, string Token);
}
