/*
 * Validates a notification listing only through the injected paging rules, with no
 * notification-specific checks added here.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarNotificacoesValidator : AbstractValidator<BuscarNotificacoesCommand>
    {
        public BuscarNotificacoesValidator(IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator)
        {
            Include(buscarPaginadoValidator);
        }
    }
}
