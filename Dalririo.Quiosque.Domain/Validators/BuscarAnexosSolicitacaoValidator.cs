/*
 * Validates an attachment listing by applying only the shared request-id rules.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarAnexosSolicitacaoValidator : AbstractValidator<BuscarAnexosSolicitacaoCommand>
    {
        public BuscarAnexosSolicitacaoValidator(IValidator<ISolicitacaoIdCommand> validator)
        {
            Include(validator);
        }
    }
}
