/*
 * Payroll event of a company: a numeric code and its description.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public sealed class EventoFolha
    {
        public const string NomeTabela = "FOL002";
        public long EmpresaId { get; }
        public int Codigo { get; }
        public string Descricao { get; }
    }
}
