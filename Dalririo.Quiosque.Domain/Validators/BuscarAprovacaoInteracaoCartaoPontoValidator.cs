/*
 * Reuses the injected IPeriodoIdCommand and IBuscarPaginadoCommand validators. The command must
 * implement both interfaces for Include to accept them, and each included rule set reports its own
 * failures.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarAprovacaoInteracaoCartaoPontoValidator : AbstractValidator<BuscarAprovacaoInteracoesCartaoPontoCommand>
    {
        public BuscarAprovacaoInteracaoCartaoPontoValidator(
            IValidator<IPeriodoIdCommand> periodoIdValidator,
            IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator)
        {
            Include(periodoIdValidator);
            Include(buscarPaginadoValidator);
        }
    }
}
