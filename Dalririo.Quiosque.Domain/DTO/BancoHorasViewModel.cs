/*
 * Hour-bank line for a date; credit, debit and balance are text that defaults to "0:00".
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class BancoHorasViewModel
    {
        public DateTime? Data { get; init; }
        public string Credito { get; init; } = "0:00";
        public string Debito { get; init; } = "0:00";
        public string Saldo { get; init; } = "0:00";
    }
}
