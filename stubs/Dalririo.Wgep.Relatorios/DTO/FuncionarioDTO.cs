// Stand-in for the maker's payslip report library (Dalririo.Wgep.Relatorios), which can't be had here: employee block of the payslip.
namespace Dalririo.Wgep.Relatorios.DTO
{
    public class FuncionarioDTO
    {
        public string Admissao { get; set; }
        public string CBO { get; set; }
        public string Cargo { get; set; }
        public long Codigo { get; set; }
        public string Departamento { get; set; }
        public string NomeFuncionario { get; set; }
        public string PIS { get; set; }
    }
}
