/*
 * Encrypts strings to Base64 text and decrypts them back, using Triple DES in ECB mode with a key
 * taken from the MD5 hash of the passphrase. The string methods wrap a MemoryStream in a
 * CryptoStream obtained from the stream extensions. Each of those builds a fresh provider from the
 * key on every call. Any failure inside the string methods reaches the caller as a
 * CryptographicException carrying the original as its inner exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SolvaLio.CrossCutting.Criptografia
{
    /// <summary>
    /// Métodos de extensão que criptografam e descriptografam strings.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Criptografa o texto passado para ele.
        /// </summary>
        /// <param name="cripto">Texto a ser criptografado.</param>
        /// <param name="chave">Chave para criptografar.</param>
        /// <returns>String criptografada em base64Strings.</returns>
        public static string Criptografar(this string cripto, string chave)
        {
            // Only null is rejected, so an empty string still encrypts: PKCS7 padding turns it
            // into one 8-byte block, which is 12 Base64 characters.
            if (cripto == null)
            {
                throw new ArgumentException("'cripto' não pode ser null", nameof(cripto));
            }

            // An empty key makes GerarCryptoServiceProvider throw inside this try, so it surfaces
            // as CryptographicException rather than ArgumentException.
            try
            {
                using (var memoryStream = new MemoryStream())
                using (var cryptoStream = memoryStream.Criptografar(chave))
                {
                    // The writer must be disposed before ToArray. Disposal flushes the
                    // CryptoStream's final padded block, and without it the last block would be
                    // missing. UTF8Encoding(false) keeps a byte-order mark out of the ciphertext.
                    using (var writer = new StreamWriter(cryptoStream, new UTF8Encoding(false)))
                    {
                        writer.Write(cripto);
                    }
                    // Disposing the writer also closes memoryStream, since leaveOpen defaults to
                    // false, and ToArray still returns its bytes. For example, 5 ASCII characters
                    // become 5 bytes, pad to 8, and give 12 Base64 characters.
                    return Convert.ToBase64String(memoryStream.ToArray());
                }
            }
            catch (Exception ex)
            {
                throw new CryptographicException("Dados Incorretos", ex);
            }
        }

        /// <summary>
        /// Descriptografa o texto passado para ele.
        /// </summary>
        /// <param name="criptografada">Texto criptografado em base64.</param>
        /// <param name="chave">Chave para descriptografar.</param>
        /// <returns>String Descriptografada.</returns>
        public static string Descriptografar(this string criptografada, string chave)
        {
            if (string.IsNullOrEmpty(criptografada))
            {
                throw new ArgumentException("'criptografada' não pode ser null ou vazio", nameof(criptografada));
            }

            try
            {
                // Malformed Base64 throws FormatException here, and a wrong key usually fails on
                // padding while reading. Both are wrapped below.
                using (var memoryStream = new MemoryStream(Convert.FromBase64String(criptografada)))
                using (var cryptoStream = memoryStream.Descriptografar(chave))
                using (var reader = new StreamReader(cryptoStream, Encoding.UTF8))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw new CryptographicException("Dados Incorretos", ex);
            }
        }

        /// <summary>
        /// Encrypts the passed input stream.
        /// </summary>
        /// <param name="inputStream">Input Stream to be encrypted.</param>
        /// <param name="chave">Chave para criptografar.</param>
        /// <param name="leaveOpen">Leave output stream open after disposing of the Csp Crypto object.</param>
        /// <returns>Crypto Stream containing encrypted contents.</returns>
        public static CryptoStream Criptografar(this Stream inputStream, string chave, bool leaveOpen = false)
        {
            // The provider is disposed on return, and only the encryptor transform stays in the
            // stream. The caller owns the returned stream, and disposing it also disposes
            // inputStream unless leaveOpen is true.
            using (var provider = GerarCryptoServiceProvider(chave))
            {
                return new CryptoStream(inputStream, provider.CreateEncryptor(), CryptoStreamMode.Write, leaveOpen);
            }
        }

        /// <summary>
        /// Descriptografa o stream passado.
        /// </summary>
        /// <param name="outputStream">Stream a ser descriptografado.</param>
        /// <param name="chave">Chave para descriptografar.</param>
        /// <param name="leaveOpen">Leave output stream open after disposing of the Csp Crypto object.</param>
        /// <returns>Crypto Stream containing decrypted contents.</returns>
        public static CryptoStream Descriptografar(this Stream outputStream, string chave, bool leaveOpen = false)
        {
            using (var provider = GerarCryptoServiceProvider(chave))
            {
                // In Read mode, decrypted bytes are produced as the caller reads from the returned
                // stream.
                return new CryptoStream(outputStream, provider.CreateDecryptor(), CryptoStreamMode.Read, leaveOpen);
            }
        }

        /// <summary>
        /// Generates Triple Des Crypto Service Provider from the given key.
        /// </summary>
        /// <param name="chave">Chave para criptografar, passar no mínimo um valor.</param>
        private static TripleDESCryptoServiceProvider GerarCryptoServiceProvider(string chave)
        {
            if (string.IsNullOrEmpty(chave))
            {
                throw new ArgumentException("'chave' não pode ser null ou vazio", nameof(chave));
            }
            // ECB uses no IV, so the same key and text always produce the same ciphertext.
            var algoritmo = new TripleDESCryptoServiceProvider { Mode = CipherMode.ECB };
            using (var provider = new MD5CryptoServiceProvider())
            {
                // MD5 gives 16 bytes, so the key is a two-key Triple DES key. Encoding.ASCII turns
                // every non-ASCII character into '?', so such passphrases can collide.
                algoritmo.Key = provider.ComputeHash(Encoding.ASCII.GetBytes(chave));
            }
            return algoritmo;
        }
    }
}
