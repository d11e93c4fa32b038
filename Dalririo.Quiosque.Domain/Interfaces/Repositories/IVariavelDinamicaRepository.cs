/*
 * Reads one named dynamic variable for a company, returned in a view model that upper-cases its
 * value.
 */
using Dalririo.Quiosque.Domain.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IVariavelDinamicaRepository
    {
        Task<VariavelDinamicaViewModel> BuscarVariavelAsync(long empresaId, string nomeVariavel, CancellationToken cancellationToken = default);
    }
}
