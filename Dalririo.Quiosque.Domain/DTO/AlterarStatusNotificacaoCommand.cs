/*
 * MediatR request with no response that names a notification by an init-only id.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class AlterarStatusNotificacaoCommand : IRequest
	{
		public int Id { get; init; }
	}
}
