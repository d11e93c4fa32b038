/*
 * Reads Horario rows for one company through the shared WpeContext, keeping only rows whose
 * EmpresaId matches and whose Id is one of two fixed values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    internal class HorarioRepository : IHorarioRepository
    {
        private readonly WpeContext _context;
        public HorarioRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The Id filter accepts exactly 951 or 952, so the list holds zero, one or two rows, and
        /// is empty when the company has neither.
        /// </summary>
        public Task<List<Horario>> BuscarHorariosSabadoDomingo(long empresaId, CancellationToken cancellationToken = default) =>
            _context.Set<Horario>().Where(h => h.EmpresaId == empresaId && (h.Id == 951 || h.Id == 952)).ToListAsync(cancellationToken);
    }
}
