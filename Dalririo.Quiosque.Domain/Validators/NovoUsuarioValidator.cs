/*
 * Checks a new-user command's Email with CampoObrigatorio and a format check; only a failed format
 * check reports P1_Invalido with EnderecoDeEmail.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class NovoUsuarioValidator : AbstractValidator<NovoUsuarioCommand>
    {
        public NovoUsuarioValidator()
        {
            RuleFor(c => c.Email).CampoObrigatorio().EmailAddress().WithMessage(string.Format(Strings.P1_Invalido, Strings.EnderecoDeEmail));
        }
    }
}
