/*
 * Validates creating a justification by including the injected base-command validator, which holds
 * the date, reason and type rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class CadastrarJustificativaValidator : AbstractValidator<CadastrarJustificativaCommand>
    {
        public CadastrarJustificativaValidator(IValidator<CadastrarJustificativaCommandBase> validator)
        {
            Include(validator);
        }
    }
}
