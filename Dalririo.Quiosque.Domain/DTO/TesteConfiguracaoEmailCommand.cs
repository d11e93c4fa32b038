/*
 * MediatR request with no response that reuses the ConfiguracaoEmailViewModel fields, Senha
 * included.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class TesteConfiguracaoEmailCommand : ConfiguracaoEmailViewModel, IRequest
	{
	}
}
