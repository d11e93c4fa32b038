/*
 * Stages inserts and updates of document approval records and their interaction entries on an EF
 * Core context, and reads them back. It can fetch one approval, page the time card periods still
 * pending, and page interaction entries for a time card or payslip. Every query finds the employee
 * by Matricula within a company and an establishment. Reads are composed as IQueryable and run by
 * FirstOrDefaultAsync or ToListaPaginadaAsync. Writes reach the database only when SaveChanges
 * runs later on the same WpeContext.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    /// <summary>
    /// Has no access modifier, so it is internal; other assemblies reach it through
    /// IAprovacaoDocumentoRepository.
    /// </summary>
    class AprovacaoDocumentoRepository : IAprovacaoDocumentoRepository
    {
        /// <summary>
        /// Shared with whatever code calls SaveChanges; no method here saves.
        /// </summary>
        private readonly WpeContext _context;

        public AprovacaoDocumentoRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Only marks the entity as Added; nothing is written until SaveChanges runs on the shared
        /// context.
        /// </summary>
        public void Adicionar(AprovacaoDocumento aprovacaoDocumento)
        {
            _context.Add(aprovacaoDocumento);
        }

        /// <summary>
        /// Overload picked by argument type. Staging an interaction and its parent approval on the
        /// same context lets one SaveChanges insert both, with EF ordering the dependent insert
        /// after its parent.
        /// </summary>
        public void Adicionar(AprovacaoDocumentoInteracao aprovacaoDocumentoInteracao)
        {
            _context.Add(aprovacaoDocumentoInteracao);
        }

        public void Atualizar(AprovacaoDocumento aprovacaoDocumento)
        {
            // Marks the entity as Modified, so all its columns are written on the next
            // SaveChanges.
            _context.Update(aprovacaoDocumento);
        }

        /// <summary>
        /// Matches funcionarioId against Matricula, not an Id key. Returns null when nothing
        /// matches; with no ordering, which row comes back when several match is not defined.
        /// TipoMovimento defaults to None.
        /// </summary>
        public Task<AprovacaoDocumento> BuscarAsync(
            long empresaId,
            long estabelecimentoId,
            long funcionarioId,
            long periodoId,
            TipoDocumento tipoDocumento,
            TipoMovimento tipoMovimento = TipoMovimento.None,
            CancellationToken cancellationToken = default(CancellationToken))
        {
            // The company is matched through the Empresa navigation, which becomes a join.
            // BuscarAprovacoesPendentes compares the EmpresaId column instead.
            return _context.Set<AprovacaoDocumento>()
                .FirstOrDefaultAsync(a =>
                    a.Funcionario.Empresa.Id == empresaId
                    && a.Funcionario.EstabelecimentoId == estabelecimentoId
                    && a.Funcionario.Matricula == funcionarioId
                    && a.Periodo.Id == periodoId
                    && a.TipoMovimento == tipoMovimento
                    && a.TipoDocumento == tipoDocumento,
                    cancellationToken);
        }

        /// <summary>
        /// The company's periods already started and not ended before the employee's admission,
        /// newest first, whose time card has no approval record or one not approved. Status is
        /// the record's status code, or null when there is none.
        /// </summary>
        public Task<ListaPaginada<AprovacaoCartaoPontoViewModel>> BuscarAprovacoesPendentes(
            long empresaId,
            long estabelecimentoId,
            long funcionarioId,
            BuscarAprovacoesCartaoPontoCommand request,
            CancellationToken cancellationToken)
        {
            // Read once, so the query compares against a single date parameter. A period starting
            // tomorrow is left out until that day.
            var hoje = DateTime.Today;
            // Not executed here; it is composed as the inner side of the join below.
            var cartoes = _context.Set<AprovacaoDocumento>()
                .Where(a => a.Funcionario.EmpresaId == empresaId
                        && a.Funcionario.EstabelecimentoId == estabelecimentoId
                        && a.Funcionario.Matricula == funcionarioId
                        && a.TipoDocumento == TipoDocumento.Cartao);

            // Left join: DefaultIfEmpty keeps periods with no time card record, giving a null. A
            // period with two matching records yields two rows. The Any subquery ignores the
            // joined record, so if no employee matches, no period is returned. Example: with
            // admission on the 10th, a period ending on the 31st passes, while one ending on the
            // 9th fails.
            var pendentes = from p in _context.Set<Periodo>()
                            join c in cartoes on p.Id equals c.Periodo.Id into documentos
                            from a in documentos.DefaultIfEmpty()
                            where p.Empresa.Id == empresaId
                                && p.DataInicio <= hoje
                                && _context.Set<Funcionario>().Any(f => f.EmpresaId == empresaId
                                                                    && f.EstabelecimentoId == estabelecimentoId
                                                                    && f.Matricula == funcionarioId
                                                                    && f.DataAdmissao <= p.DataFim)
                                && (a == null || a.Status != StatusAprovacaoDocumento.Aprovado)
                            orderby p.DataInicio descending
                            select new AprovacaoCartaoPontoViewModel
                            {
                                // The enum's numeric value is cast to a char and turned into a
                                // one-character string.
                                PeriodoId = p.Id,
                                Periodo = PeriodoRepository.Descrever(p.DataInicio, p.DataFim),
                                Status = a == null ? null : ((char)a.Status).ToString()
                            };

            // Paging follows the DataInicio descending order, and periods with the same start date
            // have no tie-break.
            return pendentes.ToListaPaginadaAsync(request, cancellationToken);
        }

        /// <summary>
        /// Newest entries come first, by Id. Data.Add(Hora) adds a TimeSpan, so a Data at midnight
        /// plus a Hora of 14:30 gives 14:30 on that day.
        /// </summary>
        public Task<ListaPaginada<AprovacaoInteracaoViewModel>> BuscarInteracoesCartaoPontoAsync(
            long empresaId,
            long estabelecimentoId,
            long funcionarioId,
            BuscarAprovacaoInteracoesCartaoPontoCommand request,
            CancellationToken cancellationToken)
        {
            // Timesheet comments are not filtered by TipoMovimento, unlike payslip comments.
            return _context.Set<AprovacaoDocumentoInteracao>()
                .Where(i => i.AprovacaoDocumento.Funcionario.Empresa.Id == empresaId
                        && i.AprovacaoDocumento.Funcionario.EstabelecimentoId == estabelecimentoId
                        && i.AprovacaoDocumento.Funcionario.Matricula == funcionarioId
                        && i.AprovacaoDocumento.Periodo.Id == request.PeriodoId
                        && i.AprovacaoDocumento.TipoDocumento == TipoDocumento.Cartao)
                .OrderByDescending(i => i.Id)
                .Select(i => new AprovacaoInteracaoViewModel(
                    i.Id,
                    ((char)i.OrigemInteracao).ToString(),
                    i.Texto,
                    i.Data.Add(i.Hora)
                    ))
                .ToListaPaginadaAsync(request, cancellationToken);
        }

        /// <summary>
        /// request.TipoMovimento is cast to the enum, so payslip entries are listed separately for
        /// each movement type. The two Where calls combine as a logical AND. The ordering and the
        /// timestamp built from Data plus Hora match the time card method.
        /// </summary>
        public Task<ListaPaginada<AprovacaoInteracaoViewModel>> BuscarInteracoesFolhaAsync(
            long empresaId,
            long estabelecimentoId,
            long funcionarioId,
            BuscarAprovacaoInteracoesFolhaCommand request,
            CancellationToken cancellationToken)
        {
            return _context.Set<AprovacaoDocumentoInteracao>()
                .Where(i => i.AprovacaoDocumento.Funcionario.Empresa.Id == empresaId
                        && i.AprovacaoDocumento.Funcionario.EstabelecimentoId == estabelecimentoId
                        && i.AprovacaoDocumento.Funcionario.Matricula == funcionarioId
                        && i.AprovacaoDocumento.Periodo.Id == request.PeriodoId
                        && i.AprovacaoDocumento.TipoMovimento == (TipoMovimento)request.TipoMovimento)
                .Where(i => i.AprovacaoDocumento.TipoDocumento == TipoDocumento.Folha)
                .OrderByDescending(i => i.Id)
                .Select(i => new AprovacaoInteracaoViewModel(
                    i.Id,
                    ((char)i.OrigemInteracao).ToString(),
                    i.Texto,
                    i.Data.Add(i.Hora)
                    ))
                .ToListaPaginadaAsync(request, cancellationToken);
        }
    }
}
