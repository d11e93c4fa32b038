/*
 * MediatR request with no response that carries an attachment upload for a Solicitacao: its id,
 * the content stream, the file name and an optional posted form file.
 */
using MediatR;
using System.IO;
using Microsoft.AspNetCore.Http;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class AdicionarAnexoSolicitacaoCommand : IRequest, ISolicitacaoIdCommand
	{
		public AdicionarAnexoSolicitacaoCommand(long solicitacaoId, Stream stream, string fileName, IFormFile? formFile = null)
		{
			SolicitacaoId = solicitacaoId;
			Stream = stream;
			FileName = fileName;
			FormFile = formFile;
		}
		
		/// <summary>
		/// Only the id keeps a public setter; the other values are fixed by the constructor.
		/// </summary>
		public long SolicitacaoId { get; set; }
		public Stream Stream { get; }
		public string FileName { get; }
		public IFormFile? FormFile { get; }
	}
}
