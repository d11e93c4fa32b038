/*
 * Shared shape for approval confirmations: period, a one-character status and a rejection reason.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public class ConfirmarAprovacaoCommandBase : IPeriodoIdCommand
    {
        public long PeriodoId { get; set; }
        public char Status { get; set; }
        public string MotivoRejeicao { get; set; }
    }
}
