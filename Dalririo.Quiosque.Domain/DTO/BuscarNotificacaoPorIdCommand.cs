/*
 * MediatR request for one NotificacaoViewModel, chosen by an init-only id.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarNotificacaoPorIdCommand : IRequest<NotificacaoViewModel>
	{
		public int Id { get; init; }
	}
}
