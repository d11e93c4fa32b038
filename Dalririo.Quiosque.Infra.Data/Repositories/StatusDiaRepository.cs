/*
 * Loads one worker's daily status records for a date range, scoped by company, establishment and
 * Matricula. Each record comes with the worker, schedule, movements with their situation,
 * justifications and punches.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    internal class StatusDiaRepository : IStatusDiaRepository
    {
        private readonly WpeContext _context;

        public StatusDiaRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Both bounds are inclusive, and a dataFim carrying a time of day drops later rows on that
        /// same date.
        /// </summary>
        public async Task<List<StatusDia>> BuscarStatusDiasAsync(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataInicio, DateTime dataFim, CancellationToken cancellationToken = default)
        {
            // The filtered include returns Batidas sorted by Hora.
            // AsNoTrackingWithIdentityResolution returns untracked entities, so the context saves
            // no edits made to them. Rows shared across days, such as the same Funcionario or
            // Horario, still come back as a single instance.
            return await _context.Set<StatusDia>()
                           .Include(s => s.Funcionario)
                            .Include(s => s.Horario)
                            .Include(s => s.Movimentos).ThenInclude(m => m.Situacao)
                            .Include(s => s.Justificativas)
                            .Include(s => s.Batidas.OrderBy(b => b.Hora))
                            .Where(s => s.Funcionario.Empresa.Id == empresaId && s.Funcionario.EstabelecimentoId == estabelecimentoId && s.Funcionario.Matricula == funcionarioId && s.DataMovimento >= dataInicio && s.DataMovimento <= dataFim)
                            .AsNoTrackingWithIdentityResolution()
                            .ToListAsync(cancellationToken);
        }
    }
}
