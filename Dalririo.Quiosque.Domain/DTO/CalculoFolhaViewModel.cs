/*
 * Container of decimal payroll calculation figures: base salary, INSS salary, FGTS calculation and
 * monthly value, IRRF calculation and bracket.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
	public class CalculoFolhaViewModel
	{
		public decimal SalarioBase { get; set; }
		public decimal SalarioINSS { get; set; }
		public decimal CalculoFGTS { get; set; }
		public decimal FGTSMes { get; set; }
		public decimal CalculoIRRF { get; set; }
		public decimal FaixaIRRF { get; set; }
	}
}
