/*
 * Time movement of an employee on a date, with optional hours and its Situacao.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Movimento
    {
        public const string NomeTabela = "APO205";
        public Funcionario Funcionario { get; }
        public DateTime Data { get; }
        public TimeSpan? Horas { get; }
        public Situacao Situacao { get; }
    }
}
