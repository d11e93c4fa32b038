/*
 * Parameterless MediatR request that returns a sequence of PeriodoViewModel.
 */
using MediatR;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarPeriodoCommand : IRequest<IEnumerable<PeriodoViewModel>>
	{
	}
}
