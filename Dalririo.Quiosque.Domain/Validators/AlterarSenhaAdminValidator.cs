/*
 * Validates an admin password change. The current password must pass CampoObrigatorio and equal
 * the configured admin password, and the new one must pass CampoObrigatorio.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Options;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class AlterarSenhaAdminValidator : AbstractValidator<AlterarSenhaAdminCommand>
    {
        public AlterarSenhaAdminValidator(IOptionsSnapshot<AdminOptions> adminOptions) 
        {
            // The configured password is read once, when the validator is built, from the options
            // snapshot of the current scope.
            RuleFor(a => a.SenhaAtual)
                .CampoObrigatorio()
                .Equal(adminOptions.Value.Senha).WithMessage(string.Format(Resources.Strings.P1_Invalida, Resources.Strings.SenhaAtual));

            RuleFor(a => a.NovaSenha)
                .CampoObrigatorio();
        }
    }
}
