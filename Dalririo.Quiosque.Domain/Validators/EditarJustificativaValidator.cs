/*
 * Validates editing a justification through the same injected base-command rules used when
 * creating one.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class EditarJustificativaValidator : AbstractValidator<EditarJustificativaCommand>
    {
        public EditarJustificativaValidator(IValidator<CadastrarJustificativaCommandBase> validator)
        {
            Include(validator);
        }
    }
}
