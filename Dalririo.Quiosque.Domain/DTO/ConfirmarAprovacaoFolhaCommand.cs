/*
 * MediatR request with no response that adds a movement type to ConfirmarAprovacaoCommandBase.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ConfirmarAprovacaoFolhaCommand : ConfirmarAprovacaoCommandBase, IRequest
	{
		public int TipoMovimento { get; set; }
	}
}
