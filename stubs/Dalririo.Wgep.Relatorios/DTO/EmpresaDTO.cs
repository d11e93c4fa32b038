// Stand-in for the maker's payslip report library (Dalririo.Wgep.Relatorios), which can't be had here: company block of the payslip.
namespace Dalririo.Wgep.Relatorios.DTO
{
    public class EmpresaDTO
    {
        public string Endereco { get; set; }
        public string Bairro { get; set; }
        public string Cep { get; set; }
        public string Cidade { get; set; }
        public string Estado { get; set; }
        public string NumeroEndereco { get; set; }
        public string NumeroInscricao { get; set; }
        public string RazaoSocial { get; set; }
    }
}
