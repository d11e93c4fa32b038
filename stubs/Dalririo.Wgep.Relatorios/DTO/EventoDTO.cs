// Stand-in for the maker's payslip report library (Dalririo.Wgep.Relatorios), which can't be had here: one payslip event.
namespace Dalririo.Wgep.Relatorios.DTO
{
    public class EventoDTO
    {
        public int Codigo { get; set; }
        public string Descricao { get; set; }
        public decimal Valor { get; set; }
        public ValorDTO Referencia { get; set; }
    }
}
