/*
 * Validates marking a request as read by applying only the shared request-id rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SalvarSolicitacaoLidaValidator : AbstractValidator<SalvarSolicitacaoLidaCommand>
    {
        public SalvarSolicitacaoLidaValidator(IValidator<ISolicitacaoIdCommand> validator)
        {
            Include(validator);
        }
    }
}
