/*
 * MediatR request with no response that carries a period id and the interaction text.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SalvarAprovacaoInteracaoCartaoPontoCommand : IRequest, IPeriodoIdCommand
	{
		public long PeriodoId { get; set; }
		public string Texto { get; set; }
	}
}
