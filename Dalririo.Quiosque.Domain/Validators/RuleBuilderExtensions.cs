/*
 * Defines the shared required-field rule. It applies NotEmpty with a localized message whose
 * {PropertyName} token FluentValidation fills in per property.
 */
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public static class RuleBuilderExtensions
    {
        private const string PropertyName = "{PropertyName}";

        /// <summary>
        /// Returns the options builder, so callers can chain further rules such as Length after it.
        /// </summary>
        public static IRuleBuilderOptions<T, TProperty> CampoObrigatorio<T, TProperty>(this IRuleBuilder<T, TProperty> builder)
        {
            return builder
                .NotEmpty()
                .WithMessage(string.Format(Strings.Campo_P1_Obrigatorio, PropertyName));
        }
    }
}
