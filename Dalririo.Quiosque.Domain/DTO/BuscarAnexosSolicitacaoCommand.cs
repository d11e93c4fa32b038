using System.Collections.Generic;
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarAnexosSolicitacaoCommand : IRequest<IEnumerable<AnexoViewModel>>, ISolicitacaoIdCommand
	{
		/// <summary>
		/// The parameter named justificativaId is stored as SolicitacaoId.
		/// </summary>
		public BuscarAnexosSolicitacaoCommand(long justificativaId)
		{
			SolicitacaoId = justificativaId;
		}
		
		public long SolicitacaoId { get; }
	}
}
