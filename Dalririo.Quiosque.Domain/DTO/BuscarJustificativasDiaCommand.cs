/*
 * MediatR request for every justification of the given day, returned as a sequence.
 */
using MediatR;
using System;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarJustificativasDiaCommand : IRequest<IEnumerable<JustificativaViewModel>>, IBuscarPorDiaCommand
	{
		public DateTime Dia { get; set; }
	}
}
