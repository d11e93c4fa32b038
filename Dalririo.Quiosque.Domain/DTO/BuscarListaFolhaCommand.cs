/*
 * MediatR request for one page of payroll list entries, by page number and page size.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarListaFolhaCommand : IRequest<ListaPaginada<FolhaListaViewModel>>, IBuscarPaginadoCommand
	{
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
	}
}
