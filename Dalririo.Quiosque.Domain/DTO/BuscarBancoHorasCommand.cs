/*
 * MediatR query asking for the hour-bank lines of one period, identified by PeriodoId.
 */
using MediatR;
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class BuscarBancoHorasCommand : IRequest<IEnumerable<BancoHorasViewModel>>, IPeriodoIdCommand
    {
        public long PeriodoId { get; init; }
    }
}
