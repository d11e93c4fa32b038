/*
 * MediatR request with no response that names an attachment to delete by justification id and file
 * name; both stay settable after construction.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ApagarAnexoJustificativaCommand : IRequest, IJustificativaIdCommand
	{
		public ApagarAnexoJustificativaCommand(long justificativaId, string fileName)
		{
			JustificativaId = justificativaId;
			FileName = fileName;
		}
		
		public long JustificativaId { get; set; }
		public string FileName { get; set; }
	}
}
