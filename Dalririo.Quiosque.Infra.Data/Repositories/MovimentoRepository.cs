/*
 * Loads an employee's movements within a date range through the shared WpeContext, matching the
 * employee by company, establishment and Matricula rather than by entity key.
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
    internal class MovimentoRepository : IMovimentoRepository
    {
        private readonly WpeContext _context;

        public MovimentoRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Situacao is eagerly loaded so each returned movement carries its status without another
        /// query; both date bounds are inclusive, and an empty list is returned when nothing
        /// matches.
        /// </summary>
        public Task<List<Movimento>> BuscarMovimentosPeriodo(long empresaId, long estabelecimentoId, long funcionarioId,
            DateTime dataInicio, DateTime dataFim, CancellationToken cancellationToken = new CancellationToken())
        {
            return _context
                .Set<Movimento>()
                .Include(m => m.Situacao)
                .Where(m => m.Funcionario.Empresa.Id == empresaId
                            && m.Funcionario.EstabelecimentoId == estabelecimentoId
                            && m.Funcionario.Matricula == funcionarioId
                            && m.Data >= dataInicio
                            && m.Data <= dataFim)
                .ToListAsync(cancellationToken);
        }
    }
}
