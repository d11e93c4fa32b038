// Stand-in for the maker's payslip report library (Dalririo.Wgep.Relatorios), which can't be had here: calculation bases of the payslip.
namespace Dalririo.Wgep.Relatorios.DTO
{
    public class CalculoDTO
    {
        public ValorDTO CalculoFGTS { get; set; }
        public ValorDTO CalculoIRRF { get; set; }
        public ValorDTO FGTSMes { get; set; }
        public ValorDTO SalarioBase { get; set; }
        public ValorDTO SalarioINSS { get; set; }
        public decimal FaixaIRRF { get; set; }
    }
}
