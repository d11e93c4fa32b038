/*
 * Reads one employee's payslips through EF Core without tracking. The detail method runs three
 * queries in turn: the payroll row with its period, employee, function and company; then the
 * period's tax row; then the event lines. It shapes the results into employee, company,
 * calculation and event view models. The list method pages the employee's payroll rows and fetches
 * each row's approval status with a correlated subquery. Both methods scope by company,
 * establishment and employee, and the detail method also needs the period and movement type.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Resources;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    /// <summary>
    /// Payslips come from the payroll totals (FOL221) and their events (FOL222). The detail
    /// names its period the way the period lists do; the list dates each payslip by its period's
    /// end date.
    /// </summary>
    internal class FolhaRepository : IFolhaRepository
    {
        private readonly WpeContext _context;

        public FolhaRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns null when the employee has no payroll totals for the period and movement type.
        /// Thirteenth-salary instalments show the thirteenth-salary bases and IRRF band, every
        /// other type the salary ones.
        /// </summary>
        public async Task<FolhaViewModel> BuscarFolhaViewModel(long empresaId, long estabelecimentoId, long funcionarioId, long periodoId, TipoMovimento tipoMovimento, CancellationToken cancellationToken)
        {
            // DepartamentoId, SecaoId and SetorId are read with EF.Property under names built by
            // nameof: for example, nameof(Departamento) + nameof(Departamento.Codigo) gives
            // DepartamentoCodigo. Renaming those classes or their Codigo property changes the name
            // looked up, and the query fails.
            var folha = await _context.Set<MovimentoFolha>()
                .Where(m => m.EmpresaId == empresaId &&
                            m.EstabelecimentoId == estabelecimentoId &&
                            m.FuncionarioId == funcionarioId &&
                            m.PeriodoId == periodoId &&
                            m.TipoMovimento == tipoMovimento)
                .Select(m => new
                {
                    Movimento = m,
                    m.Periodo.DataInicio,
                    m.Periodo.DataFim,
                    m.Funcionario,
                    m.Funcionario.Funcao,
                    m.Funcionario.Empresa,
                    m.Funcionario.Empresa.InformacaoAdicional.RazaoSocial,
                    DepartamentoId = EF.Property<long>(m.Funcionario, nameof(Departamento) + nameof(Departamento.Codigo)),
                    SecaoId = EF.Property<long>(m.Funcionario, nameof(Secao) + nameof(Secao.Codigo)),
                    SetorId = EF.Property<long>(m.Funcionario, nameof(Setor) + nameof(Setor.Codigo))
                })
                .AsNoTracking()
                .FirstOrDefaultAsync(cancellationToken);

            // Returning before the tax lookup keeps a missing payslip from becoming the
            // NotFoundException below.
            if (folha == null)
                return null;

            // Matched by period alone (PeriodoTributo equal to periodoId), with no company filter.
            // Without a row the whole request fails with NotFoundException instead of returning
            // null.
            var tributo = await _context.Set<Tributo>()
                .AsNoTracking()
                .FirstOrDefaultAsync(t => t.PeriodoTributo == periodoId, cancellationToken)
                ?? throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.TributoPeriodo));

            // Events without a row in FOL002 still count, with no description.
            var eventos = await (from c in _context.Set<MovimentoCartaoFolha>()
                                 join e in _context.Set<EventoFolha>() on new { c.EmpresaId, c.Codigo } equals new { e.EmpresaId, e.Codigo } into eventosFolha
                                 from e in eventosFolha.DefaultIfEmpty()
                                 where c.EmpresaId == empresaId &&
                                       c.EstabelecimentoId == estabelecimentoId &&
                                       c.FuncionarioId == funcionarioId &&
                                       c.PeriodoId == periodoId &&
                                       c.TipoMovimento == tipoMovimento
                                 orderby c.Codigo
                                 select new EventoFolhaViewModel
                                 {
                                     // The join key is company plus event code. Because the
                                     // projection runs in SQL, an unmatched e gives a null
                                     // Descricao instead of throwing. The lines come back ordered
                                     // by event code.
                                     Codigo = c.Codigo,
                                     Descricao = e.Descricao,
                                     Referencia = c.Referencia,
                                     Valor = c.Valor
                                 })
                                .ToListAsync(cancellationToken);

            var decimoTerceiro = tipoMovimento == TipoMovimento.PrimeiraParcelaDecimoTerceiro || tipoMovimento == TipoMovimento.SegundaParcelaDecimoTerceiro;
            // Each base is a salary and thirteenth-salary pair: for example, for
            // PrimeiraParcelaDecimoTerceiro SalarioINSS is BaseInss.DecimoTerceiro, and for any
            // other type it is BaseInss.Salario.
            decimal Parte(SalarioDecimoTerceiro valor) => decimoTerceiro ? valor.DecimoTerceiro : valor.Salario;

            var movimento = folha.Movimento;
            var funcionario = new FuncionarioFolhaViewModel
            {
                Codigo = folha.Funcionario.Matricula,
                Nome = folha.Funcionario.Nome,
                Admissao = folha.Funcionario.DataAdmissao,
                CBO = folha.Funcao.ToString(),
                Cargo = folha.Funcao.Descricao,
                DepartamentoId = folha.DepartamentoId,
                SecaoId = folha.SecaoId,
                SetorId = folha.SetorId,
                PIS = folha.Funcionario.Pis.ToString()
            };
            // RazaoSocial comes from the company's InformacaoAdicional, loaded by the first query.
            var empresa = new EmpresaFolhaViewModel
            {
                RazaoSocial = folha.RazaoSocial,
                NumeroInscricao = folha.Empresa.NumeroInscricao.ToString(),
                Endereco = folha.Empresa.Endereco.Rua,
                NumeroEndereco = folha.Empresa.Endereco.Numero.ToString(),
                Bairro = folha.Empresa.Endereco.Bairro,
                Cep = folha.Empresa.Endereco.Cep.ToString(),
                Cidade = folha.Empresa.Endereco.Cidade,
                Estado = folha.Empresa.Endereco.Estado
            };
            // SalarioBase is the stored salary for every movement type. The IRRF band is
            // MFO_FXA_IR13 for thirteenth-salary instalments and FaixaIrrf otherwise, passed to
            // RetornarTributoPorFaixa on the period's tax row.
            var calculo = new CalculoFolhaViewModel
            {
                SalarioBase = movimento.SalarioFuncionario,
                SalarioINSS = Parte(movimento.BaseInss),
                CalculoFGTS = Parte(movimento.BaseFgts),
                FGTSMes = Parte(movimento.ValorFgts),
                CalculoIRRF = Parte(movimento.BaseIrrf),
                FaixaIRRF = tributo.RetornarTributoPorFaixa(decimoTerceiro ? movimento.MFO_FXA_IR13 : movimento.FaixaIrrf)
            };

            return new FolhaViewModel(PeriodoRepository.Descrever(folha.DataInicio, folha.DataFim), funcionario, calculo, empresa, eventos);
        }

        /// <summary>
        /// Newest period first, then by movement type. The status is the employee's payslip
        /// approval for that period and type; a payslip never answered has none.
        /// </summary>
        public Task<ListaPaginada<FolhaListaViewModel>> BuscarListaFolhaViewModel(long empresaId, long estabelecimentoId, long funcionarioId, BuscarListaFolhaCommand command, CancellationToken cancellationToken)
        {
            // The approval subquery matches the document to this employee by company,
            // establishment and Matricula, and to the row by period and movement type, keeping
            // only TipoDocumento.Folha. Casting Status to a nullable makes FirstOrDefault return
            // null when no approval exists, where the plain enum would give its default value.
            return _context.Set<MovimentoFolha>()
                .Where(m => m.EmpresaId == empresaId &&
                            m.EstabelecimentoId == estabelecimentoId &&
                            m.FuncionarioId == funcionarioId)
                .OrderByDescending(m => m.Periodo.DataFim)
                .ThenBy(m => m.TipoMovimento)
                .Select(m => new FolhaListaViewModel(
                    m.PeriodoId,
                    (int)m.TipoMovimento,
                    m.Periodo.DataFim,
                    _context.Set<AprovacaoDocumento>()
                        .Where(a => a.Funcionario.Empresa.Id == empresaId &&
                                    a.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                    a.Funcionario.Matricula == funcionarioId &&
                                    a.Periodo.Id == m.PeriodoId &&
                                    a.TipoMovimento == m.TipoMovimento &&
                                    a.TipoDocumento == TipoDocumento.Folha)
                        .Select(a => (StatusAprovacaoDocumento?)a.Status)
                        .FirstOrDefault()))
                .ToListaPaginadaAsync(command, cancellationToken);
        }
    }
}
