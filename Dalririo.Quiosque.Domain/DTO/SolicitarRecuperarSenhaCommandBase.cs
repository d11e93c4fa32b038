/*
 * Base for password-recovery requests; holds the e-mail address, which may be null.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public class SolicitarRecuperarSenhaCommandBase
    {
        public string? Email { get; set; }
    }
}
