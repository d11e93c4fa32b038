using System;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public static class TimeConverter
    {
        public static string ToHoursAndMinutes(this double minutes)
        {
            // The sign is kept apart, so a balance under an hour keeps it: -30 gives "-0:30".
            // 135.0 minutes gives 2 hours and 15 remaining, printed as "2:15".
            var sinal = minutes < 0 ? "-" : string.Empty;
            if (minutes < 0)
                minutes *= -1;

            var horas = (long)minutes / 60;
            var minutos = minutes % 60;
            return $"{sinal}{horas}:{minutos.ToString("00")}";
        }

        /// <summary>
        /// Counted in total minutes, so whole days are added into the hours shown: 170 hours gives
        /// "170:00".
        /// </summary>
        public static string ToHoursAndMinutes(this TimeSpan timeSpan)
        {
            return timeSpan.TotalMinutes.ToHoursAndMinutes();
        }
    }
}
