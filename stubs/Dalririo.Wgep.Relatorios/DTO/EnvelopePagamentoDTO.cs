// Stand-in for the maker's payslip report library (Dalririo.Wgep.Relatorios), which can't be had here: payslip data and its totals.
using System.Collections.Generic;
using System.Linq;

namespace Dalririo.Wgep.Relatorios.DTO
{
    public class EnvelopePagamentoDTO
    {
        public EnvelopePagamentoDTO(EmpresaDTO empresa, FuncionarioDTO funcionario, CalculoDTO calculo, string mensagem, string periodo, IEnumerable<EventoDTO> eventos)
        {
            Empresa = empresa;
            Funcionario = funcionario;
            Calculo = calculo;
            Mensagem = mensagem;
            Periodo = periodo;
            Eventos = eventos?.ToList() ?? new List<EventoDTO>();
        }

        public EmpresaDTO Empresa { get; }
        public FuncionarioDTO Funcionario { get; }
        public CalculoDTO Calculo { get; }
        public string Mensagem { get; }
        public string Periodo { get; }
        public IReadOnlyList<EventoDTO> Eventos { get; }

        public decimal TotalProventos => Eventos.Where(EhProvento).Sum(e => e.Valor);
        public decimal TotalDescontos => Eventos.Where(e => !EhProvento(e)).Sum(e => e.Valor);
        public decimal TotalLiquido => TotalProventos - TotalDescontos;

        // Same rule as the folha view model: codes below 500, plus 906, are earnings.
        internal static bool EhProvento(EventoDTO evento) => evento.Codigo < 500 || evento.Codigo == 906;
    }
}
