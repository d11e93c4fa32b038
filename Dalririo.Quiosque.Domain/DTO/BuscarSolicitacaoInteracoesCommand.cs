/*
 * MediatR request for one page of a Solicitacao's interactions; page number and page size have
 * public setters.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarSolicitacaoInteracoesCommand : IRequest<ListaPaginada<SolicitacaoInteracaoViewModel>>, IBuscarPaginadoCommand
	{
		public int Pagina { get; set; }
		public int TamanhoPagina { get; set; }
		/// <summary>
		/// Code outside the class can't assign this directly; it is set only through
		/// SetSolicitacaoId.
		/// </summary>
		public long SolicitacaoId { get; private set; }

		public void SetSolicitacaoId(long solicitacaoId)
		{
			SolicitacaoId = solicitacaoId;
		}
	}
}
