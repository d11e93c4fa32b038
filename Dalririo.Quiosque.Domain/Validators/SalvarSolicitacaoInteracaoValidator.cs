/*
 * Validates a new interaction on a request by requiring both the request id and the message, with
 * no lookup of the request itself.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SalvarSolicitacaoInteracaoValidator : AbstractValidator<SalvarSolicitacaoInteracaoCommand>
    {
        public SalvarSolicitacaoInteracaoValidator()
        {
            RuleFor(c => c.SolicitacaoId)
                .CampoObrigatorio();

            RuleFor(c => c.Mensagem)
                .CampoObrigatorio();
        }
    }
}
