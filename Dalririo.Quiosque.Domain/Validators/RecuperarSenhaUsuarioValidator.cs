/*
 * Checks the user password-recovery command only through Include, reusing the rules that the
 * injected RecuperarSenhaCommandBase validator defines.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class RecuperarSenhaUsuarioValidator : AbstractValidator<RecuperarSenhaUsuarioCommand>
    {
        public RecuperarSenhaUsuarioValidator(IValidator<RecuperarSenhaCommandBase> recuperarSenhaValidator)
        {
            Include(recuperarSenhaValidator);
        }
    }
}
