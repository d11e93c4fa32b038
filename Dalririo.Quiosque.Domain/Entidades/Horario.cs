/*
 * Work schedule with up to eight clock times; its text form lists the times that are set and falls
 * back to the description when none is set.
 */
using System;
using System.Linq;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Horario
    {
        public const string NomeTabela = "FOL103";
        public long EmpresaId { get; }
        public long Id { get; }
        public string Descricao { get; }
        public Horarios? Horarios { get; } = new();
        public override string ToString()
        {
            // Horarios.ToString returns null when no time is set, which makes ?? pick Descricao.
            return Horarios.ToString() ?? Descricao;
        }
    }

    public class Horarios
    {
        public TimeSpan? Horario1 { get; }
        public TimeSpan? Horario2 { get; }
        public TimeSpan? Horario3 { get; }
        public TimeSpan? Horario4 { get; }
        public TimeSpan? Horario5 { get; }
        public TimeSpan? Horario6 { get; }
        public TimeSpan? Horario7 { get; }
        public TimeSpan? Horario8 { get; }

        public override string ToString()
        {
            // Keeps only the slots that are set, in slot order, so 08:00 in Horario1 and 12:00 in
            // Horario3 yield "08:00 12:00".
            var horarios = new TimeSpan?[] { Horario1, Horario2, Horario3, Horario4, Horario5, Horario6, Horario7, Horario8 }
                .Where(t => t.HasValue);

            if (horarios.Any())
            {
                return string.Join(' ', horarios.Select(t => t.Value.ToString(@"hh\:mm")));
            }
            return default;
        }
    }
}
