using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    /// <summary>
    /// A period is current when today falls between its start and end dates, both inclusive.
    /// </summary>
    internal class PeriodoRepository : IPeriodoRepository
    {
        private const int QuantidadeUltimosPeriodos = 12;

        private readonly WpeContext _context;

        public PeriodoRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Period text shown in lists, such as "01/03/2024 a 31/03/2024".
        /// </summary>
        internal static string Descrever(DateTime dataInicio, DateTime dataFim)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:dd/MM/yyyy} a {1:dd/MM/yyyy}", dataInicio, dataFim);
        }

        /// <summary>
        /// The last twelve periods that have already started, newest first; periods not yet
        /// started are left out.
        /// </summary>
        public async Task<IEnumerable<PeriodoViewModel>> BuscarUltimosPeriodosAsync(long empresaId, CancellationToken cancellationToken = default)
        {
            var hoje = DateTime.Today;

            return await _context.Set<Periodo>()
                                 .Where(p => p.Empresa.Id == empresaId && p.DataInicio <= hoje)
                                 .OrderByDescending(p => p.DataInicio)
                                 .Take(QuantidadeUltimosPeriodos)
                                 .Select(p => new PeriodoViewModel
                                 {
                                     Id = p.Id,
                                     Periodo = Descrever(p.DataInicio, p.DataFim),
                                     Selecionado = p.DataInicio <= hoje && p.DataFim >= hoje
                                 })
                                 .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Tracked, so it can be linked to new approval records.
        /// </summary>
        public Task<Periodo> BuscarPorIdAsync(long empresaId, long periodoId, CancellationToken cancellationToken = default)
        {
            return _context.Set<Periodo>()
                           .FirstOrDefaultAsync(p => p.Empresa.Id == empresaId && p.Id == periodoId, cancellationToken);
        }

        /// <summary>
        /// Returns null when no period covers today.
        /// </summary>
        public Task<PeriodoAtualViewModel> BuscarPeriodoAtual(long empresaId, CancellationToken cancellationToken = default)
        {
            var hoje = DateTime.Today;

            return _context.Set<Periodo>()
                           .Where(p => p.Empresa.Id == empresaId && p.DataInicio <= hoje && p.DataFim >= hoje)
                           .OrderByDescending(p => p.DataInicio)
                           .Select(p => new PeriodoAtualViewModel
                           {
                               PeriodoId = p.Id,
                               DataInicio = p.DataInicio,
                               DataFim = p.DataFim
                           })
                           .FirstOrDefaultAsync(cancellationToken);
        }
    }
}
