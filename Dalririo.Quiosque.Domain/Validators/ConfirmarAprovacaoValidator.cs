/*
 * Shared rules for approval confirmations. The period rules are included, Status must map to a
 * defined StatusAprovacaoDocumento value, and a rejection needs a reason.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using FluentValidation;


namespace Dalririo.Quiosque.Domain.Validators
{
    public class ConfirmarAprovacaoValidator : AbstractValidator<ConfirmarAprovacaoCommandBase>
    {
        private const string PropertyName = "{PropertyName}";

        public ConfirmarAprovacaoValidator(IValidator<IPeriodoIdCommand> periodoIdValidator)
        {
            Include(periodoIdValidator);

            // Status is cast to the enum before IsInEnum, so a character passes only when the enum
            // defines a member with that same numeric value.
            Transform(c => c.Status, c => (StatusAprovacaoDocumento)c)
                .IsInEnum().WithMessage(string.Format(Resources.Strings.P1_Invalido, PropertyName));

            // Applies only when Status is 'R'; any other status accepts an empty MotivoRejeicao.
            RuleFor(c => c.MotivoRejeicao)
                .CampoObrigatorio()
                .When(c => c.Status == 'R');
        }
    }
}
