/*
 * Clock punch of an employee: movement date, date and hour, origin code, and a minute count.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Batida
    {
        public const string NomeTabela = "APO204";
        public Funcionario Funcionario { get; }
        public DateTime DataMovimento { get; }
        public DateTime Data { get; }
        public TimeSpan Hora { get; }
        public char Origem { get; set; }
        public int FunRel { get; }

        /// <summary>
        /// Always computed from Data, Hora and a fixed reference date; the empty setter discards
        /// any value assigned.
        /// </summary>
        public long MinutosBatida
        {
            get => (long)Math.Abs((new DateTime(1600, 1, 31) - Data + Hora).TotalMinutes);
            set { }
        }

        public override string ToString()
        {
            return Hora.ToString(@"hh\:mm");
        }
    }
}
