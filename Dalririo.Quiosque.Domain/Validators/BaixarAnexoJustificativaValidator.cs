/*
 * Validates an attachment download. The shared justification-id rules run first, and then the file
 * name must not be null, empty or whitespace-only.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BaixarAnexoJustificativaValidator : AbstractValidator<BaixarAnexoJustificativaCommand>
    {
        public BaixarAnexoJustificativaValidator(
                                        IValidator<IJustificativaIdCommand> validator)
        {
            Include(validator);

            RuleFor(c => c.FileName)
                .CampoObrigatorio();
        }
    }
}
