/*
 * MediatR request that takes an init-only period id and returns a sequence of TotalViewModel.
 */
using MediatR;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarTotaisCommand : IRequest<IEnumerable<TotalViewModel>>, IPeriodoIdCommand
	{
		public long PeriodoId { get; init; }
	}
}
