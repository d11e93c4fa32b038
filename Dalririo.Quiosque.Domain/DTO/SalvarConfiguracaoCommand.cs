/*
 * MediatR request with no response that reuses the whole ConfiguracaoViewModel shape.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class SalvarConfiguracaoCommand : ConfiguracaoViewModel, IRequest
	{
	}
}
