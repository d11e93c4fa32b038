namespace Dalririo.Quiosque.IO.Client
{
    /// <summary>
    /// Address of the cloud attachment service, ending in "/"; set by the program from its settings.
    /// </summary>
    public static class Urls
    {
        public static string BaseUrl { get; set; }
    }
}
