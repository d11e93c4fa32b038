/*
 * Read-only day shared by day-based commands such as BuscarTotaisDiaCommand.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
    public interface IBuscarPorDiaCommand
    {
        DateTime Dia { get; }
    }
}
