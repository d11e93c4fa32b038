// Stand-in for the Telerik.Reporting renderer, which can't be had here: writes the report's lines as a one-page PDF 1.4.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace Telerik.Reporting.Processing
{
    public class ReportProcessor
    {
        private const int _fontSize = 10;
        private const int _leading = 12;
        private const int _left = 40;
        private const int _top = 800;
        private const int _bottom = 40;

        /// <summary>
        /// Only "pdf" and an InstanceReportSource are handled here, and deviceInfo is ignored.
        /// Telerik's ReportProcessor renders other export formats and report source types.
        /// </summary>
        public RenderingResult RenderReport(string format, ReportSource reportSource, Hashtable deviceInfo, CancellationToken cancellationToken)
        {
            if (!string.Equals(format, "pdf", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException($"Formato de relatório não suportado: {format}");
            }

            if (reportSource is not InstanceReportSource { ReportDocument: { } document })
            {
                throw new ArgumentException("A origem do relatório não contém um documento.", nameof(reportSource));
            }

            cancellationToken.ThrowIfCancellationRequested();
            var bytes = GerarPdf(document.GetLines());
            return new RenderingResult(document.DocumentName, "pdf", "application/pdf", bytes);
        }

        /// <summary>
        /// Unlike Telerik, which adds pages as needed, this stub draws at most (800 − 40) / 12 + 1
        /// = 64 lines.
        /// </summary>
        private static byte[] GerarPdf(IReadOnlyList<string> lines)
        {
            // Lines that do not fit on the single A4 page are left out.
            var maxLines = (_top - _bottom) / _leading + 1;
            var content = new StringBuilder();
            content.Append($"BT\n/F1 {_fontSize} Tf\n{_leading} TL\n{_left} {_top} Td\n");
            for (var i = 0; i < lines.Count && i < maxLines; i++)
            {
                content.Append('(').Append(Escape(lines[i])).Append(") Tj T*\n");
            }
            content.Append("ET\n");
            var contentBytes = Encoding.Latin1.GetBytes(content.ToString());

            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 5 0 R >> >> /Contents 4 0 R >>",
                null,
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };

            using var pdf = new MemoryStream();
            var offsets = new long[objects.Length];
            Write(pdf, "%PDF-1.4\n%\u00e2\u00e3\u00cf\u00d3\n");
            for (var i = 0; i < objects.Length; i++)
            {
                offsets[i] = pdf.Position;
                if (objects[i] is null)
                {
                    Write(pdf, $"{i + 1} 0 obj\n<< /Length {contentBytes.Length} >>\nstream\n");
                    pdf.Write(contentBytes);
                    Write(pdf, "endstream\nendobj\n");
                }
                else
                {
                    Write(pdf, $"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
                }
            }

            var xref = pdf.Position;
            var tail = new StringBuilder($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                tail.Append($"{offset:D10} 00000 n \n");
            }
            tail.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            Write(pdf, tail.ToString());
            return pdf.ToArray();
        }

        private static string Escape(string text) =>
            (text ?? string.Empty)
                .Replace("\\", "\\\\")
                .Replace("(", "\\(")
                .Replace(")", "\\)")
                .Replace("\r", " ")
                .Replace("\n", " ");

        private static void Write(Stream stream, string text) => stream.Write(Encoding.Latin1.GetBytes(text));
    }
}
