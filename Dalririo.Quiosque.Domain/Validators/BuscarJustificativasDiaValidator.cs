/*
 * Hands validation of a per-day justification search entirely to the validator injected for the
 * by-day command interface.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarJustificativasDiaValidator : AbstractValidator<BuscarJustificativasDiaCommand>
    {
        public BuscarJustificativasDiaValidator(IValidator<IBuscarPorDiaCommand> validator)
        {
            Include(validator);
        }
    }
}
