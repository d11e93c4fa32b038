/*
 * Period with start and end dates, a numeric situation and its company; the constructor is private
 * and every property is read-only.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Periodo
    {
        public const string NomeTabela = "APO191";
        Periodo()
        {

        }
        public long Id { get; }
        public DateTime DataInicio { get; }
        public DateTime DataFim { get; }
        public int Situacao { get; }
        public Empresa Empresa { get; }
    }
}
