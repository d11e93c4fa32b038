using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    /// <summary>
    /// Stores a TimeSpan as an hours.minutes decimal, for example 08:30 as 8.30. Whole hours are
    /// kept past a day and the sign covers both parts, so 26:05 is 26.05 and -1:30 is -1.30.
    /// Serves TimeSpan and TimeSpan? properties; EF Core does not pass nulls to it.
    /// </summary>
    public class TimeConverter : ValueConverter<TimeSpan?, decimal>
    {
        public TimeConverter(ConverterMappingHints mappingHints = null)
             : base(tempo => ParaDecimal(tempo), valor => ParaTempo(valor), mappingHints)
        { }

        public static decimal ParaDecimal(TimeSpan? tempo)
        {
            var duracao = tempo.GetValueOrDefault().Duration();
            var valor = (long)duracao.TotalHours + duracao.Minutes / 100M;
            return tempo < TimeSpan.Zero ? -valor : valor;
        }

        public static TimeSpan? ParaTempo(decimal valor)
        {
            var absoluto = Math.Abs(valor);
            var horas = decimal.Truncate(absoluto);
            var tempo = TimeSpan.FromHours((double)horas) + TimeSpan.FromMinutes((double)Math.Round((absoluto - horas) * 100));
            return valor < 0 ? -tempo : tempo;
        }
    }
}
