/*
 * Period lookups scoped only by empresaId: recent periods as view models, one Periodo entity by
 * id, and the current period view.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IPeriodoRepository
    {
        Task<IEnumerable<PeriodoViewModel>> BuscarUltimosPeriodosAsync(long empresaId, CancellationToken cancellationToken = default);
        Task<Periodo> BuscarPorIdAsync(long empresaId, long periodoId, CancellationToken cancellationToken = default);
        Task<PeriodoAtualViewModel> BuscarPeriodoAtual(long empresaId, CancellationToken cancellationToken = default);
    }
}
