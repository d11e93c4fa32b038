/*
 * Notification projection filled field by field by NotificacaoRepository; only DataHoraLeitura may
 * be null.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class NotificacaoViewModel
	{
		public int Id { get; set; }
		public string Titulo { get; set; }
		public string Descricao { get; set; }
		public DateTime DataHoraCadastro { get; set; }
		public DateTime? DataHoraLeitura { get; set; }
		public bool Status { get; set; }
	}
}
