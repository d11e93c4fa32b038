/*
 * Parameterless MediatR request whose response is a ConfiguracaoViewModel.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarConfiguracaoCommand : IRequest<ConfiguracaoViewModel>
	{
	}
}
