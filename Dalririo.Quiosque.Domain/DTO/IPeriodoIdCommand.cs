/*
 * Exposes a read-only long PeriodoId for commands that carry one.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public interface IPeriodoIdCommand
    {
        long PeriodoId { get; }
    }
}
