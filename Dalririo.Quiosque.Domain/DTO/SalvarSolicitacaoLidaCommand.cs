/*
 * MediatR request with no response whose Solicitacao id is fixed at construction and read-only
 * afterwards.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SalvarSolicitacaoLidaCommand : IRequest, ISolicitacaoIdCommand
	{
		public SalvarSolicitacaoLidaCommand(long solicitacaoId)
		{
			SolicitacaoId = solicitacaoId;
		}
		
		public long SolicitacaoId { get; }
	}
}
