/*
 * MediatR request that carries a subject and a message and returns a long.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SalvarSolicitacaoCommand : IRequest<long>
	{
		public string Assunto { get; set; }
		public string Mensagem { get; set; }
	}
}
