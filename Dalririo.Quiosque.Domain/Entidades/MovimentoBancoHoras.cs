/*
 * Hour-bank movement: employee, date, amount of time and a SeqMto value.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class MovimentoBancoHoras
    {
        public const string NomeTabela = "APO214";
        public Funcionario Funcionario { get; }
        public DateTime Data { get; }
        public TimeSpan Tempo { get; }
        public int SeqMto { get; set; }
    }
}
