/*
 * Round-trips text through the string encryption extensions and checks the password comparison
 * used at login against a Funcionario whose password was set through AlterarSenha.
 */
using Dalririo.Quiosque.Domain.Entidades;
using SolvaLio.CrossCutting.Criptografia;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Criptografia das senhas e a conferência feita no login.
    /// </summary>
    public class SenhaTests
    {
        [Fact]
        public void Descriptografar_SoDevolveOTextoComAMesmaChave()
        {
            var criptografado = "senha123".Criptografar("chave-um");

            Assert.NotEqual("senha123", criptografado);
            Assert.Equal("senha123", criptografado.Descriptografar("chave-um"));
            // A different key throws CryptographicException instead of returning some other text.
            Assert.Throws<CryptographicException>(() => criptografado.Descriptografar("chave-dois"));
        }

        [Fact]
        public void Descriptografar_DevolveOsAcentos()
        {
            // Accented characters survive the round trip unchanged.
            Assert.Equal("Confirmação", "Confirmação".Criptografar("chave-um").Descriptografar("chave-um"));
        }

        [Fact]
        public void CompararSenha_AceitaASenhaAlterada_ERecusaOutra()
        {
            // GetUninitializedObject builds a Funcionario without running any constructor, so
            // every field is at its default. The test therefore relies on AlterarSenha and
            // CompararSenha needing no other state.
            var funcionario = (Funcionario)RuntimeHelpers.GetUninitializedObject(typeof(Funcionario));
            funcionario.AlterarSenha("senha123");

            Assert.True(funcionario.CompararSenha("senha123"));
            // A password one character off is rejected.
            Assert.False(funcionario.CompararSenha("senha124"));
        }
    }
}
