/*
 * Read-only attachment results: one gives a file's name with its size already formatted as text,
 * the other carries the raw bytes, byte count and content type for download.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public class AnexoViewModel
    {
        public AnexoViewModel(string fileName, string size)
        {
            FileName = fileName;
            Size = size;
        }

        public string FileName { get; }
        public string Size { get; }
    }

    public class AnexoDownloadViewModel
    {
        public AnexoDownloadViewModel(byte[] file, long size, string contentType)
        {
            File = file;
            Size = size;
            ContentType = contentType;
        }

        public byte[] File { get; }
        public long Size { get; }

        public string ContentType { get; }
        
    }
}
