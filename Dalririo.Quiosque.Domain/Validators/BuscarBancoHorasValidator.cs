/*
 * Applies only the rules of the injected IPeriodoIdCommand validator; this command adds no rules
 * of its own.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarBancoHorasValidator : AbstractValidator<BuscarBancoHorasCommand>
    {
        public BuscarBancoHorasValidator(IValidator<IPeriodoIdCommand> periodoIdValidator) => Include(periodoIdValidator);
    }
}
