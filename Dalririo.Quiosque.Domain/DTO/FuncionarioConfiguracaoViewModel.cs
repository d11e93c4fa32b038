/*
 * Immutable holder of two character flags, set once by the constructor, for the web virtual
 * collector and the app.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
	public class FuncionarioConfiguracaoViewModel
	{
		public FuncionarioConfiguracaoViewModel(char utilizaColetorVirtualWeb, char utilizaAplicativo)
		{
			UtilizaColetorVirtualWeb = utilizaColetorVirtualWeb;
			UtilizaAplicativo = utilizaAplicativo;
		}

		public char UtilizaColetorVirtualWeb { get; }
		public char UtilizaAplicativo { get; }
	}
}
