/*
 * MediatR request with no response that carries the current password and the new one.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class AlterarSenhaCommand : IRequest
	{
		public string SenhaAtual { get; set; }
		public string NovaSenha { get; set; }
	}
}
