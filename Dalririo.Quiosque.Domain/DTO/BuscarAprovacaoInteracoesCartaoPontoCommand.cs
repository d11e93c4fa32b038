/*
 * MediatR request for one page of a time card's approval interactions, chosen by period id, page
 * number and page size.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarAprovacaoInteracoesCartaoPontoCommand : IRequest<ListaPaginada<AprovacaoInteracaoViewModel>>, IPeriodoIdCommand, IBuscarPaginadoCommand
	{
		public long PeriodoId { get; set; }
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
	}
}
