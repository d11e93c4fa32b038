/*
 * IEmailService that sends nothing: both methods log recipient and subject at Information, log the
 * body at Debug and return an already completed task, so callers proceed as if delivery succeeded.
 */
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Microsoft.Extensions.Logging;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Services
{
    public class EmailServiceStub : IEmailService
    {
        private readonly ILogger<EmailServiceStub> _logger;

        public EmailServiceStub(ILogger<EmailServiceStub> logger)
        {
            _logger = logger;
        }

        public Task SendMail(MailAddress to, string subject, string body, bool isBodyHtml = true, CancellationToken cancellationToken = default)
        {
            _logger.LogInformation("Fingindo enviar email para {destinatario}: {assunto}", to, subject);
            // The body goes to Debug so it only appears when that level is enabled.
            _logger.LogDebug("Corpo da mensagem: {body}", body);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The SMTP credentials, server, port and SSL flag are ignored and never logged.
        /// </summary>
        public Task SendTestMail(MailAddress to, string user, string password, string smtp, int port, string subject, string body, bool isBodyHtml = true, bool enableSsl = true, CancellationToken cancellationToken = default)
        {
            _logger.LogInformation("Fingindo enviar email de testes para {destinatario}: {assunto}", to, subject);
            _logger.LogDebug("Corpo da mensagem: {body}", body);
            return Task.CompletedTask;
        }
    }
}
