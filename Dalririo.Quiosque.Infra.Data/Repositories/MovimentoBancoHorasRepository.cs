/*
 * Computes an employee's hour-bank balance as of a date from stored bank periods and individual
 * movements, both read through the shared WpeContext. BuscarSaldoAnterior finds the bank period
 * covering the date, then calls BuscarMovimentosPeriodo to sum the movements before it. Each query
 * matches the employee by company, establishment and Matricula.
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
    internal class MovimentoBancoHorasRepository : IMovimentoBancoHorasRepository
    {
        private readonly WpeContext _context;

        public MovimentoBancoHorasRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Starts from the opening balance of the earliest period containing data and adds every
        /// movement from that period's start through the previous day; e.g. opening 2h plus
        /// movements of 1h and -0:30 gives 2:30.
        /// </summary>
        public async Task<TimeSpan> BuscarSaldoAnterior(long empresaId, long estabelecimentoId, long funcionarioId, DateTime data, CancellationToken cancellationToken = new())
        {
            var banco = await _context
                .Set<BancoHoras>()
                .Where(b => b.Funcionario.Empresa.Id == empresaId
                    && b.Funcionario.EstabelecimentoId == estabelecimentoId
                    && b.Funcionario.Matricula == funcionarioId
                    && b.Data <= data
                    && b.DataVencimento >= data)
                .OrderBy(b => b.Data)
                .FirstOrDefaultAsync(cancellationToken);
            // No covering period means no balance to carry, so zero is returned instead of an
            // error.
            if (banco == null)
                return TimeSpan.Zero;

            var saldo = banco.SaldoAnterior;

            // Subtracting a day keeps movements dated on the requested day out of its own starting
            // balance.
            var movimentos = await BuscarMovimentosPeriodo(empresaId, estabelecimentoId, funcionarioId, banco.Data,
                data.AddDays(-1), cancellationToken);

            saldo += movimentos
                .Aggregate(TimeSpan.Zero, (current, movimento) =>
                {
                    current += movimento.Tempo;
                    return current;
                });

            return saldo;
        }

        /// <summary>
        /// Both bounds are inclusive.
        /// </summary>
        public Task<List<MovimentoBancoHoras>> BuscarMovimentosPeriodo(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataInicio, DateTime dataFim, CancellationToken cancellationToken = new())
        {
            return _context
                .Set<MovimentoBancoHoras>()
                .Where(m => m.Funcionario.Empresa.Id == empresaId
                    && m.Funcionario.EstabelecimentoId == estabelecimentoId
                    && m.Funcionario.Matricula == funcionarioId
                    && m.Data >= dataInicio
                    && m.Data <= dataFim)
                .ToListAsync(cancellationToken);
        }
    }
}
