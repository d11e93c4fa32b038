/*
 * Establishment of a company, holding both its owning company and a separate header company, each
 * with its id.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Estabelecimento
    {
        public const string NomeTabela = "FOL102";
        public long EmpresaId { get; }
        public Empresa Empresa { get; }
        public long Id { get; }
        public long EmpresaCabecalhoId { get; }
        public Empresa EmpresaCabecalho { get; }
    }
}
