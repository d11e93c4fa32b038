using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    /// <summary>
    /// Validates a payslip lookup by requiring a period id and a known movement type.
    /// </summary>
    public class BuscarFolhaValidator : AbstractValidator<BuscarFolhaCommand>
    {
        private const string PropertyName = "{PropertyName}";

        public BuscarFolhaValidator(
                        IValidator<IPeriodoIdCommand> periodoIdValidator)
        {
            Include(periodoIdValidator);

            // The raw value is cast to the enum so that IsInEnum can reject numbers that match no
            // defined member.
            Transform(c => c.TipoMovimento, t => (TipoMovimento)t)
                .IsInEnum()
                    .WithMessage(string.Format(Strings.P1_Invalido, PropertyName));
        }

    }
}
