/*
 * Validates an attachment download by applying the shared request-id rules and also requiring a
 * file name.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BaixarAnexoSolicitacaoValidator : AbstractValidator<BaixarAnexoSolicitacaoCommand>
    {
        public BaixarAnexoSolicitacaoValidator(IValidator<ISolicitacaoIdCommand> validator)
        {
            Include(validator);

            RuleFor(c => c.FileName)
                .CampoObrigatorio();
        }
    }
}
