/*
 * Open and closed states, each backed by a single-character code.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum SolicitacaoStatus
    {
        Aberto = 'A',
        Encerrado = 'E'
    }
}
