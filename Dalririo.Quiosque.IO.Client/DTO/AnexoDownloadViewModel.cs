/*
 * Attachment download: the file's bytes, their count and MIME type.
 */
namespace Dalririo.Quiosque.IO.Client.DTO
{
    public class AnexoDownloadViewModel
    {
        public byte[] File { get; set; }
        public long Size { get; set; }
        public string ContentType { get; set; }
    }
}
