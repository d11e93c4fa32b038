/*
 * Admin reset-code check; the code comes in through SetCode and is readable only inside the
 * assembly.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class ValidarTokenRecuperarSenhaAdminCommand : IRequest<Result<string>>
    {
        internal string Code { get; private set; } = default!;
        public void SetCode(string code) => Code = code;
    }
}
