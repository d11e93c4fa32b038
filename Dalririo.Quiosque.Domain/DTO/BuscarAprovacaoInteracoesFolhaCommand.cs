/*
 * MediatR request for one page of a payroll's approval interactions, chosen by period id and
 * movement type, with page number and page size.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarAprovacaoInteracoesFolhaCommand : IRequest<ListaPaginada<AprovacaoInteracaoViewModel>>, IPeriodoIdCommand, IBuscarPaginadoCommand
	{
		public long PeriodoId { get; set; }
		public int TipoMovimento { get; set; }
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
	}
}
