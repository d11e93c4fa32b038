/*
 * MediatR request with no response that carries a single email address.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class NovoUsuarioCommand : IRequest
	{
		public string Email { get; set; }
	}
}
