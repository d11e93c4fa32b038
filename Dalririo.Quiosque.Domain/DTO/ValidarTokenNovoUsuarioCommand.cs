/*
 * MediatR request that returns Result<string>; its internal code is set only through SetCode.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ValidarTokenNovoUsuarioCommand : IRequest<Result<string>>
	{
		internal string Code { get; private set; }

		public void SetCode(string code)
		{
			Code = code;
		}
	}
}
