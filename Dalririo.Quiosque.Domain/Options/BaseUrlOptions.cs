/*
 * Holds the API and application base URLs bound from the BaseUrl section.
 */
using Dalririo.Quiosque.Domain.Resources;

namespace Dalririo.Quiosque.Domain.Options
{
    public class BaseUrlOptions
    {
        public const string BaseUrl = "BaseUrl";

        public string UrlApi { get; set; }
        public string UrlAplicacao { get; set; }
    }
}
