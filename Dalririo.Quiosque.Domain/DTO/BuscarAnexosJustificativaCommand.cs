/*
 * MediatR request that returns a justification's attachments as a sequence of AnexoViewModel; the
 * id is fixed at construction.
 */
using MediatR;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarAnexosJustificativaCommand : IRequest<IEnumerable<AnexoViewModel>>, IJustificativaIdCommand
	{
		public BuscarAnexosJustificativaCommand(long justificativaId)
		{
			JustificativaId = justificativaId;
		}
		
		public long JustificativaId { get; }
	}
}
