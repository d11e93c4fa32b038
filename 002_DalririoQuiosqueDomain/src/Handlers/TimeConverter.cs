using System;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public static class TimeConverter
    {
        public static string ToHoursAndMinutes(this double minutes)
        {
            // The cast truncates toward zero before dividing. 135.0 minutes gives 2 hours and 15
            // remaining, printed as "2:15".
            var hours = (long)minutes / 60;
            if (minutes < 0)
                minutes *= -1;

            var minuts = minutes % 60;
            return $"{hours}:{minuts.ToString("00")}";
        }

        /// <summary>
        /// The "h" field is the hours component, so whole days are not added into the hours shown.
        /// </summary>
        public static string ToHoursAndMinutes(this TimeSpan timeSpan)
        {
            return timeSpan.ToString(@"h\:mm");
        }
    }
}
