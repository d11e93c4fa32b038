/*
 * Validates an attachment deletion by applying only the shared request-id rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class ApagarAnexoSolicitacaoValidator : AbstractValidator<ApagarAnexoSolicitacaoCommand>
    {
        public ApagarAnexoSolicitacaoValidator(IValidator<ISolicitacaoIdCommand> validator)
        {
            Include(validator);
        }
    }
}
