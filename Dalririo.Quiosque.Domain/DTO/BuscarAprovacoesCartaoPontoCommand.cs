/*
 * MediatR request for one page of time-card approvals, given by page number and page size.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarAprovacoesCartaoPontoCommand : IRequest<ListaPaginada<AprovacaoCartaoPontoViewModel>>, IBuscarPaginadoCommand
	{
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
	}
}
