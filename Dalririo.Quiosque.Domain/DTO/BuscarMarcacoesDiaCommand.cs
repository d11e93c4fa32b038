/*
 * Parameterless MediatR request that returns a sequence of MarcacaoViewModel, each holding a
 * timestamp, a status flag and coordinates.
 */
using MediatR;
using System;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarMarcacoesDiaCommand : IRequest<IEnumerable<MarcacaoViewModel>>
	{
	}

	public class MarcacaoViewModel
	{
		public DateTime DataHora { get; set; }
		public bool Status { get; set; }
		public CoordenadasViewModel Coordenadas { get; set; }
	}
}
