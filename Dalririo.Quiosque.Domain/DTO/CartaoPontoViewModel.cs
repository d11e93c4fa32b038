/*
 * MediatR request that takes an init-only period id and returns time-card rows, together with the
 * row type it returns.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using MediatR;
using System;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class BuscarCartaoPontoCommand : IRequest<IEnumerable<CartaoPontoViewModel>>, IPeriodoIdCommand
	{
		public long PeriodoId { get; init; }
	}

	public class CartaoPontoViewModel
	{
		public DateTime Data { get; init; }
		public string Horario { get; set; }
		public string Marcacoes { get; init; }
		/// <summary>
		/// A row is Normal unless an object initializer sets another status.
		/// </summary>
		public StatusCartaoPonto Status { get; init; } = StatusCartaoPonto.Normal;
	}
}
