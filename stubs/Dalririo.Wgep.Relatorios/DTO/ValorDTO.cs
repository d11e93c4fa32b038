// Stand-in for the maker's payslip report library (Dalririo.Wgep.Relatorios), which can't be had here: an optional amount.
namespace Dalririo.Wgep.Relatorios.DTO
{
    public class ValorDTO
    {
        public ValorDTO()
        {
        }

        public ValorDTO(decimal valor)
        {
            Valor = valor;
        }

        public decimal? Valor { get; }
    }
}
