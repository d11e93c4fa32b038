/*
 * Employee settings: two one-character flags, 'S' or 'N' per the summary, for the virtual web
 * collector and for the app.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class FuncionarioConfiguracao
    {
        public const string NomeTabela = "APO201";
        public Funcionario Funcionario { get; }
        /// <summary>
        /// Utiliza Coletor Virtual WEB = S or N
        /// </summary>
        public char UtilizaColetorVirtualWeb { get; }
        public char UtilizaAplicativo { get; }
    }
}
