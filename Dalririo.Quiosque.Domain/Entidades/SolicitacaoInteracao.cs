/*
 * Message within a request, stamped with the current time and tracked as read or unread.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class SolicitacaoInteracao
    {
        public const string NomeTabela = "APO228";

        public SolicitacaoInteracao(OrigemInteracao origem, string texto)
        {
            Origem = origem;
            Texto = texto;
            Data = DateTime.Now;
            Hora = Data.TimeOfDay;
        }

        /// <summary>
        /// Sets only the back reference; the caller must still add the message to the request's
        /// Interacoes list.
        /// </summary>
        public SolicitacaoInteracao(OrigemInteracao origem, string texto, Solicitacao solicitacao) : this(origem, texto)
        {
            Solicitacao = solicitacao;
        }

        public long Id { get; }
        public DateTime Data { get; }
        public TimeSpan Hora { get; }
        public OrigemInteracao Origem { get; }
        public string Texto { get; }
        public string? NomeUsuario { get; set; }
        public bool Lido { get; private set; }
        public Solicitacao Solicitacao { get; }
        /// <summary>
        /// One-way change: Lido starts false and nothing in this class sets it back.
        /// </summary>
        public void MarcarComoLida()
        {
            this.Lido = true;
        }

    }
}
