/*
 * MediatR request with no response that carries an attachment upload for a justification: its id,
 * the content stream, the file name and, optionally, the posted form file.
 */
using MediatR;
using System.IO;
using Microsoft.AspNetCore.Http;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class AdicionarAnexoJustificativaCommand : IRequest, IJustificativaIdCommand
	{
		public AdicionarAnexoJustificativaCommand(long justificativaId, Stream stream, string fileName, IFormFile? formFile = null)
		{
			JustificativaId = justificativaId;
			Stream = stream;
			FileName = fileName;
			FormFile = formFile;
		}
		
		/// <summary>
		/// Unlike the other members, the id keeps a public setter, so it can change after
		/// construction.
		/// </summary>
		public long JustificativaId { get; set; }
		public Stream Stream { get; }
		public string FileName { get; }
		public IFormFile? FormFile { get; }
	}
}
