/*
 * MediatR request for a payroll report by period id and movement type; the result carries the file
 * name, the MIME type and the raw bytes.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class GerarRelatorioFolhaCommand : IRequest<RelatorioFolhaViewModel>, IPeriodoIdCommand
	{
		public long PeriodoId { get; set; }
		public int TipoMovimento { get; set; }
	}

	public class RelatorioFolhaViewModel
	{
		/// <summary>
		/// The parameters come in the order name, MIME type, data, which differs from the property
		/// order.
		/// </summary>
		public RelatorioFolhaViewModel(string nomeArquivo, string mimeType, byte[] dados)
		{
			NomeArquivo = nomeArquivo;
			MimeType = mimeType;
			Dados = dados;
		}

		public string NomeArquivo { get; set; }
		public byte[] Dados { get; set; }
		public string MimeType { get; set; }
	}
}
