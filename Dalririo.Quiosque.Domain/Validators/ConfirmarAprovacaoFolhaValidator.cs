/*
 * Runs the injected common approval rules against the command, then casts TipoMovimento to the
 * enum to check that it is defined.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    /// <summary>
    /// Validates a payslip approval, combining the common approval rules with a movement-type
    /// check.
    /// </summary>
    public class ConfirmarAprovacaoFolhaValidator : AbstractValidator<ConfirmarAprovacaoFolhaCommand>
    {
        /// <summary>
        /// Left as a literal token through string.Format, so FluentValidation substitutes the
        /// property name.
        /// </summary>
        private const string PropertyName = "{PropertyName}";

        public ConfirmarAprovacaoFolhaValidator(
                        IValidator<ConfirmarAprovacaoCommandBase> confirmarAprovacaoValidator)
        {
            Include(confirmarAprovacaoValidator);

            // Without this cast, IsInEnum could not tell an undefined number from a valid movement
            // type.
            Transform(c => c.TipoMovimento, tipoMovimento => (TipoMovimento)tipoMovimento)
                .IsInEnum()
                    .WithMessage(string.Format(Strings.P1_Invalido, PropertyName));
        }

    }
}
