/*
 * Current period's id together with its start and end timestamps.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class PeriodoAtualViewModel
	{
		public long PeriodoId { get; set; }
		public DateTime DataInicio { get; set; }
		public DateTime DataFim { get; set; }
	}
}
