/*
 * MediatR request with no response that adds no members to ConfirmarAprovacaoCommandBase.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ConfirmarAprovacaoCartaoPontoCommand : ConfirmarAprovacaoCommandBase, IRequest
	{
	}
}
