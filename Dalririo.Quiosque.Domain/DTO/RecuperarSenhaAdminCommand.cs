/*
 * Admin password reset that inherits the new password and code from RecuperarSenhaCommandBase.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class RecuperarSenhaAdminCommand : RecuperarSenhaCommandBase, IRequest
    {
    }
}
