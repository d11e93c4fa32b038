/*
 * A MediatR request with no response value, naming one attachment file of a solicitation by id and
 * file name.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ApagarAnexoSolicitacaoCommand : IRequest, ISolicitacaoIdCommand
	{
		public ApagarAnexoSolicitacaoCommand(long solicitacaoId, string fileName)
		{
			SolicitacaoId = solicitacaoId;
			FileName = fileName;
		}
		
		/// <summary>
		/// Both properties keep public setters, so a caller or pipeline step can change them after
		/// construction.
		/// </summary>
		public long SolicitacaoId { get; set; }
		public string FileName { get; set; }
	}
}
