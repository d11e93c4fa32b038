/*
 * MediatR request for a single JustificativaViewModel, chosen by id.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarJustificativaCommand : IRequest<JustificativaViewModel>
	{
		public long Id { get; set; }
	}
}
