/*
 * Checks the justification creation validator, built around the base rules. Each command has a
 * fixed time and changes only the reason or the type, so any error can only come from the field
 * under test.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Validators;
using System;
using System.Linq;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Limites do cadastro de justificativa, pelo validador de criação com as regras da base.
    /// </summary>
    public class CadastrarJustificativaValidatorTests
    {
        private readonly CadastrarJustificativaValidator _validator = new(new CadastrarJustificativaValidatorBase());

        private static CadastrarJustificativaCommand Comando(string motivo, char tipo) => new()
        {
            DataHora = new DateTime(2024, 3, 15, 8, 0, 0),
            Motivo = motivo,
            TipoJustificativa = tipo
        };

        [Theory]
        [InlineData(9, false)]
        [InlineData(10, true)]
        [InlineData(100, true)]
        [InlineData(101, false)]
        public void Motivo_DeveTerEntre10E100Caracteres(int tamanho, bool valido)
        {
            var resultado = _validator.Validate(Comando(new string('a', tamanho), 'F'));

            Assert.Equal(valido, resultado.IsValid);
            // A failing length gives exactly one error, on Motivo, which shows nothing else in the
            // fixed command fails.
            if (!valido)
                Assert.Equal(nameof(CadastrarJustificativaCommand.Motivo), Assert.Single(resultado.Errors).PropertyName);
        }

        [Fact]
        public void TipoJustificativa_NaoDefinido_EhRejeitado()
        {
            // "Consulta médica" has 15 characters and so passes the length rule. Single then
            // confirms the only error is the undefined type 'X'.
            var resultado = _validator.Validate(Comando("Consulta médica", 'X'));

            Assert.Equal(nameof(CadastrarJustificativaCommand.TipoJustificativa),
                resultado.Errors.Single().PropertyName);
        }
    }
}
