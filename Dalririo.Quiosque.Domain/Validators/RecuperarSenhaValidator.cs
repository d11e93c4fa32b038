/*
 * Holds the shared password-recovery rules: Code and NovaSenha must both pass CampoObrigatorio on
 * any RecuperarSenhaCommandBase being validated.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class RecuperarSenhaValidator : AbstractValidator<RecuperarSenhaCommandBase>
    {
        public RecuperarSenhaValidator()
        {
            RuleFor(c => c.Code).CampoObrigatorio();
            RuleFor(c => c.NovaSenha).CampoObrigatorio();
        }
    }
}
