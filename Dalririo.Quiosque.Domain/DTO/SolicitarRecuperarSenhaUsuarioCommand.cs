/*
 * MediatR request with no response that adds no members to SolicitarRecuperarSenhaCommandBase.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SolicitarRecuperarSenhaUsuarioCommand : SolicitarRecuperarSenhaCommandBase, IRequest
	{
	}
}
