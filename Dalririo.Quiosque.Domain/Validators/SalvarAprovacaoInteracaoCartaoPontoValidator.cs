/*
 * Combines the IPeriodoIdCommand rules with one of its own: Texto must pass CampoObrigatorio, so
 * the command fails without it.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SalvarAprovacaoInteracaoCartaoPontoValidator : AbstractValidator<SalvarAprovacaoInteracaoCartaoPontoCommand>
    {
        public SalvarAprovacaoInteracaoCartaoPontoValidator(IValidator<IPeriodoIdCommand> periodoIdValidator)
        {
            Include(periodoIdValidator);

            RuleFor(c => c.Texto)
                .CampoObrigatorio();
        }
    }
}
