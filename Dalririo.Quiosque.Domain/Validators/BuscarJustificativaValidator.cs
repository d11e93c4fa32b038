/*
 * Requires a non-default Id for a single justification lookup, using the shared required-field
 * rule and message.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarJustificativaValidator : AbstractValidator<BuscarJustificativaCommand>
    {
        public BuscarJustificativaValidator()
        {
            RuleFor(c => c.Id)
                .CampoObrigatorio();
        }
    }
}
