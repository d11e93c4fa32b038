/*
 * MediatR request for one page of notifications, by page number and page size.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarNotificacoesCommand : IRequest<ListaPaginada<NotificacaoViewModel>>, IBuscarPaginadoCommand
	{
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
	}
}
