/*
 * Validates the command entirely through the ConfirmarAprovacaoCommandBase validator, which checks
 * the period, Status and the rejection reason.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class ConfirmarAprovacaoCartaoPontoValidator : AbstractValidator<ConfirmarAprovacaoCartaoPontoCommand>
    {
        public ConfirmarAprovacaoCartaoPontoValidator(IValidator<ConfirmarAprovacaoCommandBase> confirmarAprovacaoValidator) => Include(confirmarAprovacaoValidator);
    }
}
