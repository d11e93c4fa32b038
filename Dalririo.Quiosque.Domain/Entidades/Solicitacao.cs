/*
 * Employee request with subject, origin and timestamp; it starts Aberto with an empty list of
 * interactions.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using System;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Solicitacao
    {
        public const string NomeTabela = "APO227";
        public Solicitacao(Funcionario funcionario, OrigemInteracao origemInteracao, string assunto)
        {
            Funcionario = funcionario;
            Origem = origemInteracao;
            Assunto = assunto;
            // Uses the first space-separated word of the name, so "X Y" gives "X"; a name that
            // starts with a space gives an empty string.
            NomeUsuario = funcionario.Nome.Split(" ")[0];
            // Data keeps the full timestamp, and Hora holds its time of day from the same reading.
            Data = DateTime.Now;
            Hora = Data.TimeOfDay;
        }

        Solicitacao() { }
        public long Id { get; }
        public Funcionario Funcionario { get; }
        public OrigemInteracao Origem { get; }
        public DateTime Data { get; }
        public TimeSpan Hora { get; }
        public string Assunto { get; }
        public string? NomeUsuario { get; set; }
        public List<SolicitacaoInteracao> Interacoes { get; } = new();
        public SolicitacaoStatus Status { get; set; } = SolicitacaoStatus.Aberto;
    }
}
