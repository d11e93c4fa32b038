/*
 * Formats a file's byte length as a short text such as "1.5 KB", dividing by 1024 until the value
 * fits a unit.
 */
using System.IO;

namespace Dalririo.Quiosque.Domain.Extensions
{
    public static class FileInfoExtensions
    {
        private static readonly string[] _siglas = { "B", "KB", "MB", "GB" };
        private const int TamanhoKb = 1024;

        public static string AsReadable(this FileInfo fileInfo)
        {
            double tamanho = fileInfo.Length;
            int degrau = 0;

            // Division happens only while the value is strictly above 1024, so exactly 1024 bytes
            // stays "1024 B" and 1536 bytes becomes 1.5 with degrau 1, giving KB.
            while (tamanho > TamanhoKb)
            {
                degrau++;
                tamanho /= TamanhoKb;
            }

            // F1 uses the current culture, so the separator may be '.' or ','; trailing zeros and
            // then the separator are trimmed, so "2.0" becomes "2" and "1.5" stays "1.5".
            return $"{tamanho:F1}".TrimEnd('0').TrimEnd('.', ',') + " " + _siglas[degrau];
        }
    }
}
