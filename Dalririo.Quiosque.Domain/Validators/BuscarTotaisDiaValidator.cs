/*
 * Validates a daily totals query by applying only the shared per-day rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarTotaisDiaValidator : AbstractValidator<BuscarTotaisDiaCommand>
    {
        public BuscarTotaisDiaValidator(IValidator<IBuscarPorDiaCommand> validator)
        {
            Include(validator);
        }
    }
}
