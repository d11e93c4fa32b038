/*
 * MediatR request with no response that names a justification by id.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ApagarJustificativaCommand : IRequest
	{
		public long Id { get; set; }
	}
}
