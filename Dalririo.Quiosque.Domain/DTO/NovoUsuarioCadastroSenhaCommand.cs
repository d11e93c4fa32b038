/*
 * Carries a new password from public input, while the internal code is set only through SetCode.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class NovoUsuarioCadastroSenhaCommand : IRequest
	{
		public string NovaSenha { get; set; }

		internal string Code { get; private set; }

		public void SetCode(string code)
		{
			Code = code;
		}
	}
}
