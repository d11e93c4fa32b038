/*
 * Runs the validation behavior with a single inline validator on an empty command, so every rule
 * fails. The handler delegate records whether it ran. The thrown ValidationException is then
 * turned into ValidationResult.Erros, and the test checks that failures are grouped by property
 * name.
 */
using Dalririo.Quiosque.Domain.Behaviors;
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Falhas de todas as regras chegam juntas ao chamador, agrupadas por propriedade.
    /// </summary>
    public class ValidationBehaviorTests
    {
        [Fact]
        public async Task Handle_ReuneTodasAsFalhas_ENaoChamaOHandler()
        {
            var validador = new InlineValidator<CadastrarJustificativaCommand>();
            validador.RuleFor(c => c.Motivo).NotEmpty().WithMessage("m1");
            // Motivo is null on an empty command, so it fails both NotEmpty and NotNull and
            // collects two messages.
            validador.RuleFor(c => c.Motivo).NotNull().WithMessage("m2");
            // DataHora keeps its default value, which NotEmpty counts as empty.
            validador.RuleFor(c => c.DataHora).NotEmpty().WithMessage("d1");
            var behavior = new ValidationBehavior<CadastrarJustificativaCommand, long>(new IValidator<CadastrarJustificativaCommand>[] { validador });
            var handlerExecutado = false;

            var excecao = await Assert.ThrowsAsync<ValidationException>(() =>
                behavior.Handle(new CadastrarJustificativaCommand(), CancellationToken.None, () =>
                {
                    handlerExecutado = true;
                    return Task.FromResult(1L);
                }));

            // The handler never runs when validation fails.
            Assert.False(handlerExecutado);
            var erros = new ValidationResult(excecao).Erros;
            // A property with several failures maps to a string array in rule order, while a
            // property with one failure maps to a plain string.
            Assert.Equal(new[] { "m1", "m2" }, Assert.IsType<string[]>(erros["Motivo"]));
            Assert.Equal("d1", Assert.IsType<string>(erros["DataHora"]));
        }
    }
}
