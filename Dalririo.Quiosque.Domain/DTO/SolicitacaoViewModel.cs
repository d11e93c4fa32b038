/*
 * Summary row of a Solicitacao: id, origin, subject, date, and the read and closed flags.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SolicitacaoViewModel
	{
		public long Id { get; set; }
		public string Origem { get; set; }
		public string Assunto { get; set; }
		public DateTime Data { get; set; }
		public bool Lida { get; set; }
		public bool Encerrada { get; set; }
	}
}
