/*
 * Configuration view model that groups the admin email with database, integration, email and
 * base-URL sections. Each nested section here has a parameterless constructor and another that
 * copies its fields from the matching options object.
 */
using Dalririo.Quiosque.Domain.Options;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ConfiguracaoViewModel
	{
		public string EmailAdmin { get; set; }
		/// <summary>
		/// Each section starts as an empty instance, so a freshly constructed object never has a
		/// null section.
		/// </summary>
		public ConfiguracaoBancoDadosViewModel BancoDados { get; set; } = new ConfiguracaoBancoDadosViewModel();
		public ConfiguracaoIntegracaoViewModel Integracao { get; set; } = new ConfiguracaoIntegracaoViewModel();
		public ConfiguracaoEmailViewModel Email { get; set; } = new ConfiguracaoEmailViewModel();
		public ConfiguracaoUrlViewModel BaseUrl { get; set; } = new ConfiguracaoUrlViewModel();
	}

	public class ConfiguracaoIntegracaoViewModel
	{
		/// <summary>
		/// Lets the section be created without an options object; every field then keeps its
		/// default value.
		/// </summary>
		public ConfiguracaoIntegracaoViewModel()
		{
		}
		
		public ConfiguracaoIntegracaoViewModel(IntegracaoOptions integracaoOptions)
		{
			GravarLog = integracaoOptions.GravarLog;
			LocalGravacaoLog = integracaoOptions.LocalGravacaoLog;
			LocalInstalacao = integracaoOptions.LocalInstalacao;
			DalririoCloud = integracaoOptions.DalririoCloud;
		}

		public bool GravarLog { get; set; }
		public string LocalGravacaoLog { get; set; }
		public string LocalInstalacao { get; set; }
		public bool DalririoCloud { get; set; }
	}

	public class ConfiguracaoEmailViewModel
	{
		public ConfiguracaoEmailViewModel()
		{
		}
		
		/// <summary>
		/// Copies every field except Senha, so Senha stays null when the section is built from
		/// options.
		/// </summary>
		public ConfiguracaoEmailViewModel(EmailOptions emailOptions)
		{
			Endereco = emailOptions.Endereco;
			Usuario = emailOptions.Usuario;
			Smtp = emailOptions.Smtp;
			Porta = emailOptions.Porta;
			Ssl = emailOptions.Ssl;
		}

		public string Endereco { get; set; }
		public string Usuario { get; set; }

		/// <summary>
		/// Newtonsoft.Json skips this property when it serializes or deserializes, so the password
		/// never appears in this type's JSON output and isn't read from JSON input by that library.
		/// </summary>
		[Newtonsoft.Json.JsonIgnore]
		public string Senha { get; set; }
		public string Smtp { get; set; }
		public int Porta { get; set; }
		public bool Ssl { get; set; }
	}

	public class ConfiguracaoUrlViewModel
	{
		public ConfiguracaoUrlViewModel()
		{
		}
		
		public ConfiguracaoUrlViewModel(BaseUrlOptions baseUrlOptions)
		{
			UrlApi = baseUrlOptions.UrlApi;
			UrlAplicacao = baseUrlOptions.UrlAplicacao;
		}

		public string UrlApi { get; set; }
		public string UrlAplicacao { get; set; }
	}
}
