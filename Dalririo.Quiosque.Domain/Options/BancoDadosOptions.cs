/*
 * Database connection settings bound from the BancoDados section, including the ODBC value read by
 * the marking integration.
 */
using Dalririo.Quiosque.Domain.Resources;

namespace Dalririo.Quiosque.Domain.Options
{
    public class BancoDadosOptions
    {
        public const string BancoDados = "BancoDados";

        public string Endereco { get; set; }
        public string Nome { get; set; }
        public string Usuario { get; set; }
        public string Senha { get; set; }
        public int Porta { get; set; }
        public string Tipo { get; set; }
        public string Odbc { get; set; }

        /// <summary>
        /// Porta 0 or negative gives Endereco alone; Endereco srv with Porta 5432 gives srv:5432.
        /// </summary>
        public string EnderecoCompleto => Porta <= 0 ? Endereco : $"{Endereco}:{Porta}";
    }
}
