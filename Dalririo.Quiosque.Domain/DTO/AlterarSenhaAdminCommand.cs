/*
 * Request carrying an admin's current and new password, sent through MediatR.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class AlterarSenhaAdminCommand : IRequest
    {
        public string? SenhaAtual { get; set; }
        public string? NovaSenha { get; set; }
    }
}
