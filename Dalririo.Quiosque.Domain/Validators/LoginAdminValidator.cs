/*
 * Validates admin login input; only Usuario has a rule, and it must pass CampoObrigatorio.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class LoginAdminValidator : AbstractValidator<LoginAdminCommand>
    {
        public LoginAdminValidator() =>
            RuleFor(c => c.Usuario)
                .CampoObrigatorio();
    }
}
