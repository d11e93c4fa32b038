using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	/// <summary>
	/// Returns the file bytes and a string as an unnamed tuple.
	/// </summary>
	public class BaixarAnexoJustificativaCommand : IRequest<(byte[], string)>, IJustificativaIdCommand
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
