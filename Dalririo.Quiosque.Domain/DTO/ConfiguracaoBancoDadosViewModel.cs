/*
 * Database connection settings exchanged with clients, filled either from BancoDadosOptions or
 * property by property after the empty constructor.
 */
using Dalririo.Quiosque.Domain.Options;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ConfiguracaoBancoDadosViewModel
	{
		/// <summary>
		/// Leaves every string null and Porta at 0 until the properties are set.
		/// </summary>
		public ConfiguracaoBancoDadosViewModel()
		{
		}

		/// <summary>
		/// Senha is not copied from the options, as in the e-mail section.
		/// </summary>
		public ConfiguracaoBancoDadosViewModel(BancoDadosOptions bancoDadosOptions)
		{
			Endereco = bancoDadosOptions.Endereco;
			Nome = bancoDadosOptions.Nome;
			Usuario = bancoDadosOptions.Usuario;
			Tipo = bancoDadosOptions.Tipo;
			Odbc = bancoDadosOptions.Odbc;
			Porta = bancoDadosOptions.Porta;
		}

		public string Endereco { get; set; }
		public string Nome { get; set; }
		public string Usuario { get; set; }
		public string Senha { get; set; }
		public string Tipo { get; set; }
		public string Odbc { get; set; }
		public int Porta { get; set; }
	}
}
