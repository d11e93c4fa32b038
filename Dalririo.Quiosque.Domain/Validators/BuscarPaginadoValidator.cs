/*
 * Shared paging rules for any IBuscarPaginadoCommand. Pagina and TamanhoPagina both pass
 * CampoObrigatorio and must be at least 1, so a page of 0 or a negative size fails.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarPaginadoValidator : AbstractValidator<IBuscarPaginadoCommand>
    {
        /// <summary>
        /// These placeholders are formatted into the resource text, so FluentValidation fills in
        /// the property name and the limit 1 when a rule fails.
        /// </summary>
        private const string ComparisonValue = "{ComparisonValue}";
        private const string PropertyName = "{PropertyName}";

        public BuscarPaginadoValidator()
        {
            RuleFor(c => c.Pagina)
                .CampoObrigatorio()
                .GreaterThanOrEqualTo(1).WithMessage(string.Format(Resources.Strings.P1_DeveSerMaiorQue_P2, PropertyName, ComparisonValue));

            RuleFor(c => c.TamanhoPagina)
                .CampoObrigatorio()
                .GreaterThanOrEqualTo(1).WithMessage(string.Format(Resources.Strings.P1_DeveSerMaiorQue_P2, PropertyName, ComparisonValue));
        }
    }
}
