/*
 * Delegates all checks to the injected SolicitarRecuperarSenhaCommandBase validator and adds
 * nothing specific to the admin command.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SolicitarRecuperarSenhaAdminValidator : AbstractValidator<SolicitarRecuperarSenhaAdminCommand>
    {
        public SolicitarRecuperarSenhaAdminValidator(IValidator<SolicitarRecuperarSenhaCommandBase> validator) => Include(validator);
    }
}
