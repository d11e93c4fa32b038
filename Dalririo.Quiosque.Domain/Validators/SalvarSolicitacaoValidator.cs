/*
 * Validates a new request by requiring both a subject and a message, with no other checks.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SalvarSolicitacaoValidator : AbstractValidator<SalvarSolicitacaoCommand>
    {
        public SalvarSolicitacaoValidator()
        {
            RuleFor(c => c.Assunto)
                .CampoObrigatorio();

            RuleFor(c => c.Mensagem)
                .CampoObrigatorio();
        }
    }
}
