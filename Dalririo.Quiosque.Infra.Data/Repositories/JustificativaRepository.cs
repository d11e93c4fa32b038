/*
 * Queries and stages changes to Justificativa records for one employee, always scoped by company,
 * establishment and the employee's Matricula. The read methods share one projection,
 * SelectJustificativaViewModel, so each returns the same view model shape. BuscarPorId instead
 * hands back the tracked entity with its Funcionario loaded, ready for Atualizar or Apagar. The
 * write methods only mark entities in the context's change tracker, and nothing reaches the
 * database until changes on that shared context are saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    internal class JustificativaRepository : IJustificativaRepository
    {
        private readonly WpeContext _context;
        public JustificativaRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Yields null when no row matches all four filters, including when the id belongs to a
        /// different employee.
        /// </summary>
        public async Task<JustificativaViewModel> BuscarJustificativaViewModel(long empresaId, long estabelecimentoId, long funcionarioId, long id, CancellationToken cancellationToken)
        {
            return await _context.Set<Justificativa>()
                .Where(j => j.Funcionario.Empresa.Id == empresaId &&
                            j.Funcionario.EstabelecimentoId == estabelecimentoId &&
                            j.Funcionario.Matricula == funcionarioId &&
                            j.Id == id)
                .Select(SelectJustificativaViewModel())
                .FirstOrDefaultAsync(cancellationToken);
        }

        /// <summary>
        /// Both date bounds are inclusive. Results run newest first by Data, then by Hora within
        /// the same Data, and paging from command is applied last.
        /// </summary>
        public Task<ListaPaginada<JustificativaViewModel>> BuscarJustificativas(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataInicio, DateTime dataFim, BuscarJustificativasCommand command, CancellationToken cancellationToken = default)
        {
            return _context.Set<Justificativa>()
                .Where(j => j.Funcionario.Empresa.Id == empresaId &&
                            j.Funcionario.EstabelecimentoId == estabelecimentoId &&
                            j.Funcionario.Matricula == funcionarioId)
                .Where(j => j.Data >= dataInicio && j.Data <= dataFim)
                .OrderByDescending(j => j.Data)
                .ThenByDescending(j => j.Hora)
                .Select(SelectJustificativaViewModel())
                .ToListaPaginadaAsync(command, cancellationToken);
        }

        /// <summary>
        /// Data is matched by exact equality, so dia must equal the stored value including any time
        /// part. Rows come back with the earliest Hora first.
        /// </summary>
        public Task<List<JustificativaViewModel>> BuscarJustificativasDia(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dia, CancellationToken cancellationToken = default)
        {
            return _context.Set<Justificativa>()
                .Where(j => j.Funcionario.Empresa.Id == empresaId &&
                            j.Funcionario.EstabelecimentoId == estabelecimentoId &&
                            j.Funcionario.Matricula == funcionarioId)
                .Where(j => j.Data == dia)
                .OrderBy(j => j.Hora)
                .Select(SelectJustificativaViewModel())
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Unlike the view-model lookups, this returns the tracked entity, so edits to it are
        /// picked up by the context. Returns null when nothing matches.
        /// </summary>
        public async Task<Justificativa> BuscarPorId(long empresaId, long estabelecimentoId, long funcionarioId, long id, CancellationToken cancellationToken)
        {
            return await _context.Set<Justificativa>()
                .Include(j => j.Funcionario)
                .FirstOrDefaultAsync(j => j.Funcionario.Empresa.Id == empresaId &&
                                          j.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                          j.Funcionario.Matricula == funcionarioId &&
                                          j.Id == id, cancellationToken);
        }

        public void Adicionar(Justificativa justificativa) =>
            _context.Add(justificativa);

        public void Atualizar(Justificativa justificativa) =>
            _context.Update(justificativa);

        public void Apagar(Justificativa justificativa) =>
            _context.Remove(justificativa);

        /// <summary>
        /// Kept as an expression tree rather than a delegate so EF Core can translate the
        /// projection into SQL. DataHora joins the two stored parts: a Data at midnight plus a Hora
        /// of 8:30 gives 8:30 on that day. The rejection reason and rejector name prefer the RH
        /// values and fall back to the supervisor's, ending null when neither is set.
        /// </summary>
        private static System.Linq.Expressions.Expression<System.Func<Justificativa, JustificativaViewModel>> SelectJustificativaViewModel()
        {
            return justificativa => new JustificativaViewModel
            {
                Id = justificativa.Id,
                DataHora = justificativa.Data.Add(justificativa.Hora),
                Motivo = justificativa.Descricao,
                Status = (char)justificativa.Status,
                TipoJustificativa = (char)justificativa.Tipo,
                MotivoReprovacao = justificativa.DescricaoRh ?? justificativa.DescricaoSupervisor,
                ReprovadoPor = justificativa.NomeRh ?? justificativa.NomeSupervisor
            };
        }
    }
}
