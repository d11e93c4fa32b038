namespace Dalririo.Quiosque.Domain.Options
{
    /// <summary>
    /// Settings bound from the "Admin" section; Usuario and Senha keep their defaults when the
    /// section omits them.
    /// </summary>
    public class AdminOptions
    {
        public const string Admin = "Admin";

        public string Email { get; set; }

        public string Usuario { get; set; } = "admin";

        public string Senha { get; set; } = "admin21";
    }
}
