/*
 * Loads StatusDia entities for one employee across a date range, with an optional token.
 */
using Dalririo.Quiosque.Domain.Entidades;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IStatusDiaRepository
    {
        Task<List<StatusDia>> BuscarStatusDiasAsync(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataInicio, DateTime dataFim, CancellationToken cancellationToken = default);
    }
}
