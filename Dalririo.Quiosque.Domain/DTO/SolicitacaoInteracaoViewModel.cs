/*
 * Interaction entry of a Solicitacao, holding origin, message, read flag, date-time, an optional
 * user name and a closed flag.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SolicitacaoInteracaoViewModel
	{
		/// <summary>
		/// The user name defaults to null and the closed flag to false when callers omit them;
		/// every property stays settable afterwards.
		/// </summary>
		public SolicitacaoInteracaoViewModel(long id, string origem, string mensagem, bool lida, DateTime dataHora, string? nomeUsuario = null, bool encerrada = false)
		{
			Id = id;
			Origem = origem;
			Mensagem = mensagem;
			Lida = lida;
			DataHora = dataHora;
			NomeUsuario = nomeUsuario;
			Encerrada = encerrada;
		}

		public long Id { get; set; }
		public string Origem { get; set; }
		public string Mensagem { get; set; }
		public bool Lida { get; set; }
		public DateTime DataHora { get; set; }
		public string? NomeUsuario { get; set; }
		public bool Encerrada { get; set; }
	}
}
