/*
 * Reads an employee's hour-bank movements over a date range and the balance before a given date,
 * returned as a TimeSpan.
 */
using Dalririo.Quiosque.Domain.Entidades;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IMovimentoBancoHorasRepository
    {
        /// <summary>
        /// The start parameter is spelled dataInício with an accent, so named arguments must use
        /// that exact spelling.
        /// </summary>
        Task<List<MovimentoBancoHoras>> BuscarMovimentosPeriodo(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataInício, DateTime dataFim, CancellationToken cancellationToken = default);
        Task<TimeSpan> BuscarSaldoAnterior(long empresaId, long estabelecimentoId, long funcionarioId, DateTime data, CancellationToken cancellationToken);
    }
}
