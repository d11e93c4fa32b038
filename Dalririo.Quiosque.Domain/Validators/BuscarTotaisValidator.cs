/*
 * Validates a totals query by applying only the shared period-id rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarTotaisValidator : AbstractValidator<BuscarTotaisCommand>
    {
        public BuscarTotaisValidator(IValidator<IPeriodoIdCommand> periodoIdValidator)
        {
            Include(periodoIdValidator);
        }
    }
}
