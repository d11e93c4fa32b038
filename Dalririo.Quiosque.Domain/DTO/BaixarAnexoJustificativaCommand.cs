using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	/// <summary>
	/// Returns the file bytes, or the local path when there are none.
	/// </summary>
	public class BaixarAnexoJustificativaCommand : IRequest<(byte[] dados, string caminhoCompleto)>, IJustificativaIdCommand
	{
		public BaixarAnexoJustificativaCommand(long justificativaId, string fileName)
		{
			JustificativaId = justificativaId;
			FileName = fileName;
		}
		
		public long JustificativaId { get; set; }
		public string FileName { get; set; }
	}
}
