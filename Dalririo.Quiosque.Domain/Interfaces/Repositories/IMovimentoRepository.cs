/*
 * Lists Movimento entities for one employee between dataInicio and dataFim, with an optional
 * token.
 */
using Dalririo.Quiosque.Domain.Entidades;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IMovimentoRepository
    {
        Task<List<Movimento>> BuscarMovimentosPeriodo(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataInicio, DateTime dataFim, CancellationToken cancellationToken = default);
    }
}
