/*
 * MediatR request with no response that reuses the ConfiguracaoBancoDadosViewModel fields.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class TesteConfiguracaoBancoDadosCommand : ConfiguracaoBancoDadosViewModel, IRequest
	{
	}
}
