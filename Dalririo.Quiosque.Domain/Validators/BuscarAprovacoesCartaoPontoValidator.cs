/*
 * Reuses only the paging rules, so Pagina and TamanhoPagina must each be at least 1. No other
 * field of the command is checked.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarAprovacoesCartaoPontoValidator : AbstractValidator<BuscarAprovacoesCartaoPontoCommand>
    {
        public BuscarAprovacoesCartaoPontoValidator(IValidator<IBuscarPaginadoCommand> buscarPaginadoValidator) => Include(buscarPaginadoValidator);
    }
}
