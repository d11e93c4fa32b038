/*
 * Delegates all checks to the injected RecuperarSenhaCommandBase validator; this command adds no
 * rules of its own.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class RecuperarSenhaAdminValidator : AbstractValidator<RecuperarSenhaAdminCommand>
    {
        public RecuperarSenhaAdminValidator(IValidator<RecuperarSenhaCommandBase> recuperarSenhaValidator) => Include(recuperarSenhaValidator);
    }
}
