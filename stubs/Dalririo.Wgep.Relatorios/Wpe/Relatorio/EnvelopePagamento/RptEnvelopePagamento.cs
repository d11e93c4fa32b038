// Stand-in for the maker's payslip report (Wpe.Relatorio.EnvelopePagamento), which can't be had here: lays the payslip out as text lines.
using System.Collections.Generic;
using System.Globalization;
using Dalririo.Wgep.Relatorios.DTO;

namespace Wpe.Relatorio.EnvelopePagamento
{
    public class RptEnvelopePagamento : Telerik.Reporting.Report
    {
        private static readonly CultureInfo _cultura = CultureInfo.GetCultureInfo("pt-BR");

        public RptEnvelopePagamento(EnvelopePagamentoDTO envelope)
        {
            Envelope = envelope;
        }

        public EnvelopePagamentoDTO Envelope { get; }

        public override string DocumentName => "EnvelopePagamento";

        public override IReadOnlyList<string> GetLines()
        {
            var empresa = Envelope.Empresa ?? new EmpresaDTO();
            var funcionario = Envelope.Funcionario ?? new FuncionarioDTO();
            var calculo = Envelope.Calculo ?? new CalculoDTO();

            var linhas = new List<string>
            {
                empresa.RazaoSocial,
                $"Inscrição: {empresa.NumeroInscricao}",
                $"{empresa.Endereco}, {empresa.NumeroEndereco} - {empresa.Bairro} - {empresa.Cidade}/{empresa.Estado} - CEP {empresa.Cep}",
                string.Empty,
                $"Recibo de pagamento de salário - Período: {Envelope.Periodo}",
                string.Empty,
                $"Funcionário: {funcionario.Codigo} - {funcionario.NomeFuncionario}",
                $"Cargo: {funcionario.Cargo}   CBO: {funcionario.CBO}   Admissão: {funcionario.Admissao}",
                $"Departamento: {funcionario.Departamento}   PIS: {funcionario.PIS}",
                string.Empty,
                "Cód.   Descrição   Referência   Valor"
            };

            foreach (var evento in Envelope.Eventos)
            {
                var tipo = EnvelopePagamentoDTO.EhProvento(evento) ? "Provento" : "Desconto";
                linhas.Add($"{evento.Codigo:000}   {evento.Descricao}   {Formatar(evento.Referencia)}   {tipo}: {Formatar(evento.Valor)}");
            }

            linhas.Add(string.Empty);
            linhas.Add($"Total de proventos: {Formatar(Envelope.TotalProventos)}");
            linhas.Add($"Total de descontos: {Formatar(Envelope.TotalDescontos)}");
            linhas.Add($"Valor líquido: {Formatar(Envelope.TotalLiquido)}");
            linhas.Add(string.Empty);
            linhas.Add($"Salário base: {Formatar(calculo.SalarioBase)}   Sal. contr. INSS: {Formatar(calculo.SalarioINSS)}   Base FGTS: {Formatar(calculo.CalculoFGTS)}");
            linhas.Add($"FGTS do mês: {Formatar(calculo.FGTSMes)}   Base IRRF: {Formatar(calculo.CalculoIRRF)}   Faixa IRRF: {Formatar(calculo.FaixaIRRF)}");

            if (!string.IsNullOrWhiteSpace(Envelope.Mensagem))
            {
                linhas.Add(string.Empty);
                linhas.Add(Envelope.Mensagem);
            }

            return linhas;
        }

        private static string Formatar(decimal valor) => valor.ToString("N2", _cultura);

        private static string Formatar(ValorDTO valor) => valor?.Valor is decimal v ? Formatar(v) : string.Empty;
    }
}
