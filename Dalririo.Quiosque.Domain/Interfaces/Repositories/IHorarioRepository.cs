/*
 * Loads the Saturday and Sunday Horario entries, scoped only by empresaId, with no establishment
 * or employee filter.
 */
using Dalririo.Quiosque.Domain.Entidades;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IHorarioRepository
    {
        Task<List<Horario>> BuscarHorariosSabadoDomingo(long empresaId, CancellationToken cancellationToken = default);
    }
}
