/*
 * Holds the rules shared by creating and editing a justification: a required date and time, a
 * reason of 10 to 100 characters, and a type that maps to a defined enum member.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class CadastrarJustificativaValidatorBase : AbstractValidator<CadastrarJustificativaCommandBase>
    {
        /// <summary>
        /// These tokens are passed to string.Format as arguments rather than as the format text, so
        /// they stay literal and FluentValidation fills them in per failure.
        /// </summary>
        private const string PropertyName = "{PropertyName}";
        private const string MinLength = "{MinLength}";
        private const string MaxLength = "{MaxLength}";

        public CadastrarJustificativaValidatorBase()
        {
            RuleFor(c => c.DataHora)
                .CampoObrigatorio();

            // Length bounds are inclusive: a 9-character reason fails, while 10 and 100 characters
            // pass.
            RuleFor(c => c.Motivo)
                .CampoObrigatorio()
                .Length(10, 100)
                    .WithMessage(string.Format(Strings.P1_DeveTerEntre_P2_E_P3_Caracteres, PropertyName,
                                                                                            MinLength, MaxLength));

            // Casting the raw value to the enum lets IsInEnum reject numbers that have no defined
            // member.
            Transform(c => c.TipoJustificativa, c => (TipoJustificativa)c)
                .IsInEnum()
                    .WithMessage(string.Format(Strings.P1_Invalido, PropertyName));
        }
    }
}
