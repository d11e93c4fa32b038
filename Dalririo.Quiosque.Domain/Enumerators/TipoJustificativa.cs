/*
 * Four justification kinds; Abono uses 'B', not its initial.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum TipoJustificativa
    {
        Afastamento = 'A',
        Extra = 'E',
        Falta = 'F',
        Abono = 'B'
    }
}
