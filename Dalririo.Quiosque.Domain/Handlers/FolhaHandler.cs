/*
 * Serves an employee's payslip data: a single payslip, a paged list of payslips, and a PDF
 * rendering of one payslip. Every handler takes the company, establishment and employee ids from
 * IUsuarioService, not from the request, so the request only selects the period, movement type or
 * list options. The report handler loads the same view model as the single-payslip handler. It
 * copies that model into the report library's DTOs and renders the payment envelope report to PDF
 * with Telerik Reporting.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Wgep.Relatorios;
using Dalririo.Wgep.Relatorios.DTO;
using MediatR;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using FuncionarioDTO = Dalririo.Wgep.Relatorios.DTO.FuncionarioDTO;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public sealed class FolhaHandler :
        IRequestHandler<BuscarFolhaCommand, FolhaViewModel>,
        IRequestHandler<BuscarListaFolhaCommand, ListaPaginada<FolhaListaViewModel>>,
        IRequestHandler<GerarRelatorioFolhaCommand, RelatorioFolhaViewModel>
    {
        private readonly IFolhaRepository _folhaRepository;
        private readonly IUsuarioService _usuarioService;

        public FolhaHandler(IFolhaRepository folhaRepository, IUsuarioService usuarioService)
        {
            _folhaRepository = folhaRepository;
            _usuarioService = usuarioService;
        }

        public Task<FolhaViewModel> Handle(BuscarFolhaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // The request's TipoMovimento is cast by its numeric value to the domain enum.
            return _folhaRepository.BuscarFolhaViewModel(empresaId, estabelecimentoId, funcionarioId, request.PeriodoId, (Enumerators.TipoMovimento)request.TipoMovimento, cancellationToken);
        }

        public Task<ListaPaginada<FolhaListaViewModel>> Handle(BuscarListaFolhaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // The whole request is passed to the repository, which reads its list options from it.
            return _folhaRepository.BuscarListaFolhaViewModel(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }

        public async Task<RelatorioFolhaViewModel> Handle(GerarRelatorioFolhaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;
            // Loads the same view model that BuscarFolhaCommand returns, for the same period and
            // movement type.
            var folha = await _folhaRepository.BuscarFolhaViewModel(empresaId, estabelecimentoId, funcionarioId, request.PeriodoId, (Enumerators.TipoMovimento)request.TipoMovimento, cancellationToken);

            var empresaDTO = new EmpresaDTO
            {
                Endereco = folha.Empresa.Endereco,
                Bairro = folha.Empresa.Bairro,
                Cep = folha.Empresa.Cep,
                Cidade = folha.Empresa.Cidade,
                Estado = folha.Empresa.Estado,
                NumeroEndereco = folha.Empresa.NumeroEndereco,
                NumeroInscricao = folha.Empresa.NumeroInscricao,
                RazaoSocial = folha.Empresa.RazaoSocial
            };

            var funcionarioDTO = new FuncionarioDTO
            {
                Admissao = folha.Funcionario.Admissao.ToString("dd/MM/yyyy"),
                CBO = folha.Funcionario.CBO,
                Cargo = folha.Funcionario.Cargo,
                Codigo = folha.Funcionario.Codigo,
                Departamento = string.Format("{0:00000}/{1:00000}/{2:00000}", folha.Funcionario.DepartamentoId, folha.Funcionario.SecaoId, folha.Funcionario.SetorId),
                NomeFuncionario = folha.Funcionario.Nome,
                PIS = folha.Funcionario.PIS
            };

            var calculoDTO = new CalculoDTO
            {
                CalculoFGTS = new ValorDTO(folha.Calculo.CalculoFGTS),
                CalculoIRRF = new ValorDTO(folha.Calculo.CalculoIRRF),
                FGTSMes = new ValorDTO(folha.Calculo.FGTSMes),
                SalarioBase = new ValorDTO(folha.Calculo.SalarioBase),
                SalarioINSS = new ValorDTO(folha.Calculo.SalarioINSS),
                FaixaIRRF = folha.Calculo.FaixaIRRF
            };

            // An event with a reference of zero or less gets an empty ValorDTO instead of its
            // value. Select is lazy, so the events are mapped when the report enumerates them.
            var eventosDTO = folha.Eventos.Select(e => new EventoDTO { Codigo = e.Codigo, Descricao = e.Descricao, Valor = e.Valor, Referencia = e.Referencia > 0 ? new ValorDTO(e.Referencia) : new ValorDTO() });
            var folhaRelatorioDTO = new EnvelopePagamentoDTO(empresaDTO, funcionarioDTO, calculoDTO, string.Empty, folha.Periodo, eventosDTO);

            var reportDocument = new Wpe.Relatorio.EnvelopePagamento.RptEnvelopePagamento(folhaRelatorioDTO);
            var instanceReport = new InstanceReportSource { ReportDocument = reportDocument };
            // The report is rendered in memory to PDF with an empty parameter table. The result
            // carries the name, extension, MIME type and bytes used below.
            var document = new ReportProcessor().RenderReport("pdf", instanceReport, new System.Collections.Hashtable(), cancellationToken);

            // The file name joins the document name and extension, so a document named Envelope
            // with extension pdf becomes Envelope.pdf.
            return new RelatorioFolhaViewModel($"{document.DocumentName}.{document.Extension}", document.MimeType, document.DocumentBytes);
        }
    }
}
