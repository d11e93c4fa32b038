/*
 * A MediatR request that asks for a solicitation's attachments as a sequence of AnexoViewModel.
 */
using System.Collections.Generic;
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarAnexosSolicitacaoCommand : IRequest<IEnumerable<AnexoViewModel>>, ISolicitacaoIdCommand
	{
		public BuscarAnexosSolicitacaoCommand(long solicitacaoId)
		{
			SolicitacaoId = solicitacaoId;
		}
		
		/// <summary>
		/// Get-only, so the id is fixed once the constructor sets it.
		/// </summary>
		public long SolicitacaoId { get; }
	}
}
