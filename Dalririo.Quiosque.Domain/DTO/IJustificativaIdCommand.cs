/*
 * Exposes a read-only long JustificativaId for commands that carry one.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public interface IJustificativaIdCommand
    {
        long JustificativaId { get; }
    }
}
