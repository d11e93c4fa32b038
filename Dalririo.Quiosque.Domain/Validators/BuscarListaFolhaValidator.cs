/*
 * Hands validation of a payslip list request entirely to the injected paging validator; it adds no
 * rules of its own.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarListaFolhaValidator : AbstractValidator<BuscarListaFolhaCommand>
    {
        public BuscarListaFolhaValidator(IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator)
        {
            Include(buscarPaginadoValidator);
        }
    }
}
