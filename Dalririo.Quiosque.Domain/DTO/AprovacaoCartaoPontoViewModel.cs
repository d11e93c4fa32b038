/*
 * Row describing a time card's approval state for one period.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public class AprovacaoCartaoPontoViewModel
    {
        public long PeriodoId {get;set;}
        public string Periodo {get;set;} = string.Empty;
        public string? Status {get;set;}
    }
}
