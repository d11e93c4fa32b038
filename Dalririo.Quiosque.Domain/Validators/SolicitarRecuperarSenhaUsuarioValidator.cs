/*
 * Checks the user request to start password recovery by including all rules of the injected
 * SolicitarRecuperarSenhaCommandBase validator, and adds none of its own.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SolicitarRecuperarSenhaUsuarioValidator : AbstractValidator<SolicitarRecuperarSenhaUsuarioCommand>
    {
        public SolicitarRecuperarSenhaUsuarioValidator(IValidator<SolicitarRecuperarSenhaCommandBase> solicitarRecuperarSenhaValidator)
        {
            Include(solicitarRecuperarSenhaValidator);
        }
    }
}
