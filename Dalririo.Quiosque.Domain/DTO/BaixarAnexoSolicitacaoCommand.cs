using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BaixarAnexoSolicitacaoCommand : IRequest<(byte[], string)>, ISolicitacaoIdCommand
	{
		/// <summary>
		/// The parameter named justificativaId is stored as SolicitacaoId.
		/// </summary>
		public BaixarAnexoSolicitacaoCommand(long justificativaId, string fileName)
		{
			SolicitacaoId = justificativaId;
			FileName = fileName;
		}
		
		public long SolicitacaoId { get; set; }
		public string FileName { get; set; }
	}
}
