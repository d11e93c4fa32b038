/*
 * Exposes a read-only long SolicitacaoId for commands that carry one.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public interface ISolicitacaoIdCommand
    {
        long SolicitacaoId { get; }
    }
}
