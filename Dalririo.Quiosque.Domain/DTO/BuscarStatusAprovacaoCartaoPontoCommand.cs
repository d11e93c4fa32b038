/*
 * MediatR request that takes an init-only period id and returns a
 * StatusAprovacaoCartaoPontoViewModel, which wraps a single status string fixed at construction.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarStatusAprovacaoCartaoPontoCommand : IRequest<StatusAprovacaoCartaoPontoViewModel>, IPeriodoIdCommand
	{
		public long PeriodoId { get; init; }
	}

	public class StatusAprovacaoCartaoPontoViewModel
	{
		public StatusAprovacaoCartaoPontoViewModel(string status)
		{
			Status = status;
		}

		public string Status { get; }
	}
}
