/*
 * Requires a non-default Id before a notification is fetched, using the shared required-field rule
 * and message.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarNotificacaoPorIdValidator : AbstractValidator<BuscarNotificacaoPorIdCommand>
    {
        public BuscarNotificacaoPorIdValidator()
        {
            RuleFor(c => c.Id)
                .CampoObrigatorio();
        }
    }
}
