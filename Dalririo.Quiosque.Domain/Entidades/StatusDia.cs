/*
 * Status of one employee day: day status, schedule, holiday description, and lists of movements,
 * justifications and punches, each starting empty rather than null.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using System;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class StatusDia
    {
        public const string NomeTabela = "APO218";
        public Funcionario Funcionario { get; }
        public DateTime DataMovimento { get; }
        public StatusDiaEnum Status { get; }
        public Horario Horario { get; }
        public string DescricaoFeriado { get; }
        public List<Movimento> Movimentos { get; } = new();
        public List<Justificativa> Justificativas { get; } = new();
        public List<Batida> Batidas { get; } = new();
    }
}
