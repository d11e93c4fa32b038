/*
 * MediatR request with no response that adds no members to RecuperarSenhaCommandBase.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class RecuperarSenhaUsuarioCommand : RecuperarSenhaCommandBase, IRequest
	{
	}
}
