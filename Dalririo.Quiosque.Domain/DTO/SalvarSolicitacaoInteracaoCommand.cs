/*
 * MediatR request with no response; the message has a public setter.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SalvarSolicitacaoInteracaoCommand : IRequest
	{
		public string Mensagem { get; set; }
		/// <summary>
		/// Code outside the assembly can't read or assign this; it is set only through
		/// SetSolicitacaoId.
		/// </summary>
		internal long SolicitacaoId { get; private set; }

		public void SetSolicitacaoId(long solicitacaoId)
		{
			SolicitacaoId = solicitacaoId;
		}
	}
}
