/*
 * Admin login request whose MediatR reply wraps a string in Result.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class LoginAdminCommand : IRequest<Result<string>>
    {
        public string? Usuario { get; set; }
        public string? Senha { get; set; }
    }
}
