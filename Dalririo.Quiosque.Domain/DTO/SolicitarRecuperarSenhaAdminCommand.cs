/*
 * Admin request to start password recovery, carrying only the inherited Email.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class SolicitarRecuperarSenhaAdminCommand : SolicitarRecuperarSenhaCommandBase, IRequest
    {
    }
}
