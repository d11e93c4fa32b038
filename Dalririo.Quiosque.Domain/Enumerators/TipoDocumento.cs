/*
 * Two document kinds, each backed by a single-character code.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum TipoDocumento
    {
        Cartao = 'C',
        Folha = 'F'
    }
}
