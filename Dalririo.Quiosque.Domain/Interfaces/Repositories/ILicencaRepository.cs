/*
 * Reads the license view with no company or employee scope, taking only a cancellation token.
 */
using Dalririo.Quiosque.Domain.DTO.Licenca;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface ILicencaRepository
    {
        Task<LicencaViewModel> BuscarAsync(CancellationToken cancellationToken);
    }
}
