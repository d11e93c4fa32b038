/*
 * Holds the shared rule for starting password recovery: Email must pass CampoObrigatorio and be a
 * valid address, and only a failed format check reports P1_Invalido with EnderecoDeEmail.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SolicitarRecuperarSenhaValidator : AbstractValidator<SolicitarRecuperarSenhaCommandBase>
    {
        public SolicitarRecuperarSenhaValidator()
        {
            RuleFor(c => c.Email).CampoObrigatorio().EmailAddress().WithMessage(string.Format(Strings.P1_Invalido, Strings.EnderecoDeEmail));
        }
    }
}
