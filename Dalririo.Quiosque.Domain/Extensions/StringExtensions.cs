/*
 * Title-cases by the current culture; TextInfo leaves all-uppercase words unchanged.
 */
using System.Globalization;

namespace Dalririo.Quiosque.Domain.Extensions
{
    public static class StringExtensions
    {
        public static string ToTitleCase(this string texto) => CultureInfo.CurrentCulture.TextInfo.ToTitleCase(texto);
    }
}
