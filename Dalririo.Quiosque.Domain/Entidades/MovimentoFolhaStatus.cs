/*
 * Status flag for a payroll movement, keyed by the same company, establishment, employee, period
 * and type fields, with a link back to the movement.
 */
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class MovimentoFolhaStatus
    {
        public const string NomeTabela = "FOL244";
        public long EmpresaId { get; }
        public long EstabelecimentoId { get; }
        public long FuncionarioId { get; }
        public long PeriodoId { get; }
        public TipoMovimento TipoMovimento { get; }
        public MovimentoFolha MovimentoFolha { get; }
        public bool Status { get;}
    }
}
