/*
 * Extra information linked to a company, holding its RazaoSocial.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class InformacaoAdicionalEmpresa
    {
        public const string NomeTabela = "EMP002";
        public Empresa Empresa { get; }
        public string RazaoSocial { get; }
    }
}
