/*
 * Sends mail through SendMail, or through SendTestMail with the connection settings passed in.
 */
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Services
{
    public interface IEmailService
    {
        Task SendMail(MailAddress to, string subject, string body, bool isBodyHtml = true, CancellationToken cancellationToken = default);

        /// <summary>
        /// Takes user, password, SMTP host and port as arguments, with HTML body and SSL both on by
        /// default.
        /// </summary>
        Task SendTestMail(MailAddress to, string user, string password, string smtp, int port, string subject, string body,
                    bool isBodyHtml = true, bool enableSsl = true, CancellationToken cancellationToken = default);
    }
}
