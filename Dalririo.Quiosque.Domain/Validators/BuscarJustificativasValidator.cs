/*
 * Validates a paged justification search for a period by combining two injected rule sets, the
 * period-id requirement and the paging rules, on one command.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarJustificativasValidator : AbstractValidator<BuscarJustificativasCommand>
    {
        public BuscarJustificativasValidator(
                            IValidator<IPeriodoIdCommand> periodoIdValidator,
                            IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator)
        {
            Include(periodoIdValidator);
            Include(buscarPaginadoValidator);
        }
    }
}
