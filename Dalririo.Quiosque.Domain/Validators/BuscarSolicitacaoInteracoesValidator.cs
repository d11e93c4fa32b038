/*
 * Validates a paged query for a request's interactions by applying the shared paging rules and
 * also requiring the request id.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarSolicitacaoInteracoesValidator : AbstractValidator<BuscarSolicitacaoInteracoesCommand>
    {
        public BuscarSolicitacaoInteracoesValidator(
            IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator)
        {
            Include(buscarPaginadoValidator);

            RuleFor(c => c.SolicitacaoId)
                .CampoObrigatorio();
        }
    }
}
