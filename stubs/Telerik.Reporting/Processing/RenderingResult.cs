// Stand-in for the Telerik.Reporting RenderingResult, which can't be had here.
namespace Telerik.Reporting.Processing
{
    /// <summary>
    /// Telerik's RenderingResult also reports HasErrors and Errors; this stub has neither.
    /// </summary>
    public class RenderingResult
    {
        public RenderingResult(string documentName, string extension, string mimeType, byte[] documentBytes)
        {
            DocumentName = documentName;
            Extension = extension;
            MimeType = mimeType;
            DocumentBytes = documentBytes;
        }

        public string DocumentName { get; }
        public string Extension { get; }
        public string MimeType { get; }
        public byte[] DocumentBytes { get; }
    }
}
