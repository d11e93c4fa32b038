/*
 * Company with registration number, address, configuration, extra information and name; Endereco
 * starts as an empty instance instead of null.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Empresa
    {
        public const string NomeTabela = "EMP001";
        public long Id { get; }
        public NumeroInscricao NumeroInscricao { get; }
        public Endereco Endereco { get; } = new();
        public ConfiguracaoEmpresa ConfiguracaoEmpresa { get; }
        public InformacaoAdicionalEmpresa InformacaoAdicional { get; }
        public string Nome { get; }
    }
}
