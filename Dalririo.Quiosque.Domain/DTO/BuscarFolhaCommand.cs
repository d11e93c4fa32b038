/*
 * MediatR request for one FolhaViewModel, chosen by period id and movement type.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarFolhaCommand : IRequest<FolhaViewModel>, IPeriodoIdCommand
	{
		public long PeriodoId { get; set; }
		public int TipoMovimento { get; set; }
	}
}
