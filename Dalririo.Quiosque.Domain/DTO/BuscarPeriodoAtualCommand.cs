/*
 * Parameterless MediatR request whose response is a PeriodoAtualViewModel.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarPeriodoAtualCommand : IRequest<PeriodoAtualViewModel>
	{
	}
}
