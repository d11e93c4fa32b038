namespace Dalririo.Quiosque.Domain.Options
{
    /// <summary>
    /// Settings bound from the "Admin" section; Usuario keeps its default when the section omits
    /// it, and with no Senha the admin cannot sign in.
    /// </summary>
    public class AdminOptions
    {
        public const string Admin = "Admin";

        public string Email { get; set; }

        public string Usuario { get; set; } = "admin";

        public string Senha { get; set; }
    }
}
