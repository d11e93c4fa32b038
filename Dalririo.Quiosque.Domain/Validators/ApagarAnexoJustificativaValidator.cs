/*
 * Validates deleting a justification attachment only through the shared justification-id rules,
 * including their existence lookup for the current user.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class ApagarAnexoJustificativaValidator : AbstractValidator<ApagarAnexoJustificativaCommand>
    {
        public ApagarAnexoJustificativaValidator(IValidator<IJustificativaIdCommand> validator)
        {
            Include(validator);
        }
    }
}
