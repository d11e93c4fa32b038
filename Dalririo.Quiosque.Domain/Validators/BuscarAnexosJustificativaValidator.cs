/*
 * Validates listing a justification's attachments using only the shared justification-id rules,
 * including the lookup that throws when nothing is found.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarAnexosJustificativaValidator : AbstractValidator<BuscarAnexosJustificativaCommand>
    {
        public BuscarAnexosJustificativaValidator(IValidator<IJustificativaIdCommand> validator)
        {
            Include(validator);
        }
    }
}
