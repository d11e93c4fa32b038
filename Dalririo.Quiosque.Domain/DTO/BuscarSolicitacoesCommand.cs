/*
 * MediatR request for one page of Solicitacao entries, by page number and page size.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarSolicitacoesCommand : IRequest<ListaPaginada<SolicitacaoViewModel>>, IBuscarPaginadoCommand
	{
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
	}
}
