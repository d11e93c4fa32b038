/*
 * Payroll card movement keyed by company, establishment, employee and period ids plus movement
 * type, with the employee and period objects alongside.
 */
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public sealed class MovimentoCartaoFolha
    {
        public const string NomeTabela = "FOL222";
        public long EmpresaId { get; }
        public long EstabelecimentoId { get; }
        public long FuncionarioId { get; }
        public long PeriodoId { get; }
        public Funcionario Funcionario { get; }
        public Periodo Periodo { get; }
        public TipoMovimento TipoMovimento { get; }
        /// <summary>
        /// Event code with its reference quantity and amount, both decimal.
        /// </summary>
        public int Codigo { get; }
        public decimal Referencia { get; }
        public decimal Valor { get; }
    }
}
