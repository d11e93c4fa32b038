/*
 * Rule set for any command that exposes PeriodoId: the id must not be empty or its default value.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class PeriodoIdValidator : AbstractValidator<IPeriodoIdCommand>
    {
        public PeriodoIdValidator()
        {
            RuleFor(c => c.PeriodoId)
                .CampoObrigatorio();
        }
    }
}
