/*
 * SMTP settings bound from the EmailConfiguracao section: sender address, credentials, server,
 * port and whether SSL is used.
 */
namespace Dalririo.Quiosque.Domain.Options
{
    public class EmailOptions
    {
        public const string Email = "EmailConfiguracao";

        public string Endereco { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public string Smtp { get; set; }
        public int Porta { get; set; }
        public bool Ssl { get; set; }
    }
}
