/*
 * Holds the constant keys used by the domain and derives JwtKey from Key once, when the class is
 * first used. The assembly attributes expose internal members to the three test projects.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

[assembly: InternalsVisibleTo("Dalririo.Quiosque.Api.Tests")]
[assembly: InternalsVisibleTo("Dalririo.Quiosque.Models.Tests")]
[assembly: InternalsVisibleTo("Dalririo.Quiosque.Domain.Tests")]

namespace Dalririo.Quiosque.Domain
{
    public static class Settings
    {
        public const string Key = "<jwt-key-placeholder>";
        public const string KeyIni = "<ini-key-placeholder>";

        public static byte[] CreateKey(string password, int keyBytes = 32)
        {
            var salt = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };

            // PBKDF2 with a constant salt and 300 iterations, so the same password and length
            // always give the same bytes.
            var resultado = new Rfc2898DeriveBytes(password, salt, 300);
            return resultado.GetBytes(keyBytes);
        }

        public static readonly byte[] JwtKey = CreateKey(Key, 32);
    }
}
