/*
 * Three justification states, each backed by a single-character code.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum StatusJustificativa
    {
        Aprovada = 'A',
        Rejeitada = 'R',
        Pendente = 'P'
    }
}
