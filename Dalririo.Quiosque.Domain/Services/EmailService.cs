/*
 * Sends email over SMTP, either with the server, credentials and sender address from configuration
 * or, for testing, with server settings passed in by the caller. Each send creates its own
 * SmtpClient and MailMessage, disposes both once the send finishes, and marks the message as high
 * priority.
 */
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Net;
using System.Net.Mail;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Services
{
    internal class EmailService : IEmailService
    {
        private readonly MailAddress _from;
        private readonly EmailOptions _emailOptions;
        private readonly ILogger<EmailService> _logger;

        public EmailService(IOptionsSnapshot<EmailOptions> emailOptions, ILogger<EmailService> logger)
        {
            _emailOptions = emailOptions.Value;
            // A blank sender address makes construction fail, so the service cannot be resolved at
            // all until email is configured. A malformed address throws from the MailAddress
            // constructor.
            if (string.IsNullOrWhiteSpace(_emailOptions.Endereco))
                throw new InvalidOperationException("Email não configurado para envio.");
            
            _from = new MailAddress(_emailOptions.Endereco);
            _logger = logger;
        }

        public async Task SendMail(MailAddress to, string subject, string body, bool isBodyHtml = true, CancellationToken cancellationToken = default)
        {
            // Server, port, credentials and the SSL setting all come from the options snapshot
            // captured at construction.
            using var client = new SmtpClient(_emailOptions.Smtp, _emailOptions.Porta)
            {
                Credentials = new NetworkCredential(_emailOptions.Usuario, _emailOptions.Senha),
                EnableSsl = _emailOptions.Ssl
            };
            
            using var message = new MailMessage(_from, to)
            {
                Subject = subject,
                Body = body,
                IsBodyHtml = isBodyHtml,
                Priority = MailPriority.High
            };

            _logger.LogInformation("Enviando e-mail para {destinatario}", to);
            await client.SendMailAsync(message, cancellationToken);
        }

        public async Task SendTestMail(MailAddress to, string user, string password, string smtp, int port, string subject, string body, bool isBodyHtml = true, bool enableSsl = true, CancellationToken cancellationToken = default)
        {
            using var client = new SmtpClient(smtp, port)
            {
                Credentials = new NetworkCredential(user, password),
                EnableSsl = enableSsl
            };

            // The test message is sent from the recipient address to itself, so the configured
            // sender is not used and a blank address in the options does not affect this method.
            using var message = new MailMessage(to, to)
            {
                Subject = subject,
                Body = body,
                IsBodyHtml = isBodyHtml,
                Priority = MailPriority.High
            };

            _logger.LogInformation("Enviando e-mail para {destinatario}", to);
            await client.SendMailAsync(message, cancellationToken);
        }
    }
}
