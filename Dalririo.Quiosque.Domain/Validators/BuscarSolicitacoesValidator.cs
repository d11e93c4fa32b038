/*
 * Validates a paged request listing by applying only the shared paging rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarSolicitacoesValidator : AbstractValidator<BuscarSolicitacoesCommand>
    {
        public BuscarSolicitacoesValidator(IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator)
        {
            Include(buscarPaginadoValidator);
        }
    }
}
