/*
 * Requires a non-default Id before a justification is deleted; this validator itself performs no
 * repository lookup.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class ApagarJustificativaValidator : AbstractValidator<ApagarJustificativaCommand>
    {
        public ApagarJustificativaValidator()
        {
            RuleFor(c => c.Id)
               .CampoObrigatorio();
        }
    }
}
