/*
 * Four day states, each backed by a single-character code, not by their initials.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum StatusDiaEnum
    {
        Conferido = 'S',
        NaoConferido = 'N',
        Bloqueado = 'B',
        AprovadoSupervisor = 'C'
    }
}
