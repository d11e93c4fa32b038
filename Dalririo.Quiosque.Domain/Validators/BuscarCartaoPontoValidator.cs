/*
 * Validates the command solely through the included IPeriodoIdCommand rules, with nothing specific
 * to it.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarCartaoPontoValidator : AbstractValidator<BuscarCartaoPontoCommand>
    {
        public BuscarCartaoPontoValidator(IValidator<IPeriodoIdCommand> periodoIdValidator) => Include(periodoIdValidator);
    }
}
