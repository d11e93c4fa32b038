/*
 * Hour-bank balance of an employee on a date, with its due date and previous balance.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class BancoHoras
    {
        public const string NomeTabela = "APO211";
        public Funcionario Funcionario { get; }
        public DateTime Data { get; }
        public DateTime DataVencimento { get; }
        public TimeSpan SaldoAnterior { get; }
    }
}
