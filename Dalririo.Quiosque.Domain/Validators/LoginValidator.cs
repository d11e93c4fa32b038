/*
 * Requires both Cpf and Senha of a login command to pass CampoObrigatorio; no other checks are
 * made.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class LoginValidator : AbstractValidator<LoginCommand>
    {
        public LoginValidator()
        {
            RuleFor(c => c.Cpf).CampoObrigatorio();
            RuleFor(c => c.Senha).CampoObrigatorio();
        }
    }
}
