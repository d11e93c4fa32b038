using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    /// <summary>
    /// Validates a payslip report request: a required period id plus a defined movement type.
    /// </summary>
    public class GerarRelatorioFolhaValidator : AbstractValidator<GerarRelatorioFolhaCommand>
    {
        private const string PropertyName = "{PropertyName}";

        public GerarRelatorioFolhaValidator(
                        IValidator<IPeriodoIdCommand> periodoIdValidator)
        {
            Include(periodoIdValidator);

            // The cast is needed because IsInEnum only checks enum-typed values.
            Transform(c => c.TipoMovimento, t => (TipoMovimento)t)
                .IsInEnum()
                    .WithMessage(string.Format(Strings.P1_Invalido, PropertyName));
        }

    }
}
