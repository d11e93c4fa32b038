/*
 * Payroll list row built from a period id, a movement type, a period date and an optional approval
 * status.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class FolhaListaViewModel
	{
		public FolhaListaViewModel(long periodoId, int tipoMovimento, DateTime periodo, StatusAprovacaoDocumento? status)
		{
			PeriodoId = periodoId;
			TipoMovimento = tipoMovimento;
			// Abbreviated month name and four-digit year, formatted with the current culture.
			Periodo = periodo.ToString("MMM/yyyy");
			// A null status falls back to Pendente; the enum value is cast to char and becomes a
			// one-character string.
			Status = $"{(char)(status ?? StatusAprovacaoDocumento.Pendente)}";
		}

		public long PeriodoId { get; set; }
		public int TipoMovimento { get; set; }
		public string Periodo { get; set; }
		public string Status { get; set; }
	}
}
