/*
 * Commits or rolls back a unit of work; CommitAsync yields an int, and both take an optional
 * token.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces
{
    public interface IUnitOfWork
    {
        Task<int> CommitAsync(CancellationToken cancellationToken = default);
        Task RollbackAsync(CancellationToken cancellationToken = default);
    }
}
