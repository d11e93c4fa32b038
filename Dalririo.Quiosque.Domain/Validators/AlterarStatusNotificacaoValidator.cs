/*
 * Rejects a notification status change whose Id is empty or default, using the shared
 * required-field rule and its message.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class AlterarStatusNotificacaoValidator : AbstractValidator<AlterarStatusNotificacaoCommand>
    {
        public AlterarStatusNotificacaoValidator()
        {
            RuleFor(c => c.Id)
                .CampoObrigatorio();
        }
    }
}
