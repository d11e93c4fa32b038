/*
 * Init-only view of a justification: id, date-time, type and status characters, reason, rejection
 * reason and who rejected it.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class JustificativaViewModel
	{
		public long Id { get; init; }
		public DateTime DataHora { get; init; }
		public char TipoJustificativa { get; init; }
		public char Status { get; init; }
		public string Motivo { get; init; }
		public string MotivoReprovacao { get; init; }
		public string ReprovadoPor { get; init; }
	}
}
