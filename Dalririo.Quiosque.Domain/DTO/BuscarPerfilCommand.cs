/*
 * Parameterless MediatR request whose response is a PerfilViewModel.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarPerfilCommand : IRequest<PerfilViewModel>
	{
	}
}
