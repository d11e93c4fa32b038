/*
 * Attachment list entry; Size is text, unlike the download's byte count.
 */
namespace Dalririo.Quiosque.IO.Client.DTO
{
    public class AnexoViewModel
    {
        public string FileName { get; set; }
        public string Size { get; set; }
    }
}
