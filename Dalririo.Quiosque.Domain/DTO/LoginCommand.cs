using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	/// <summary>
	/// The result carries a string payload on success, with Result holding validity and message.
	/// </summary>
	public class LoginCommand : IRequest<Result<string>>
	{
		// DTO para receber os valores provenientes do request

		public string Cpf { get; set; }
		public string Senha { get; set; }
	}
}
