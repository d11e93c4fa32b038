namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Estabelecimento
    {
        public const string NomeTabela = "FOL102";
        public Empresa Empresa { get; }
        public long Id { get; }
        public Empresa EmpresaCabecalho { get; }
    }
}
