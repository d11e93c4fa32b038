/*
 * MediatR request for one page of a period's justifications; the page defaults to 1 and the page
 * size to 10.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarJustificativasCommand : IRequest<ListaPaginada<JustificativaViewModel>>, IPeriodoIdCommand, IBuscarPaginadoCommand
	{
		/// <summary>
		/// Code outside the class can't assign this directly; it is set only through SetPeriodoId.
		/// </summary>
		public long PeriodoId { get; private set; }

		public void SetPeriodoId(long periodoId)
		{
			PeriodoId = periodoId;
		}

		public int Pagina { get; set; } = 1;
		public int TamanhoPagina { get; set; } = 10;
	}
}
