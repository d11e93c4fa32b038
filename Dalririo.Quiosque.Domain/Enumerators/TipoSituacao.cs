/*
 * Seven situation kinds, each backed by a distinct single-character code.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum TipoSituacao
    {
        Afastamento = 'A',
        Atestado = 'S',
        Extra = 'X',
        Falta = 'F',
        Ferias = 'E',
        Outra = 'O',
        Trabalhada = 'T'
    }
}
