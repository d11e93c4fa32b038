/*
 * Email template for new users: the constructor hands the configured NovoUsuario location to
 * FileMailTemplate, so an unset value throws InvalidOperationException on construction.
 */
using SolvaLio.CrossCutting.MailTemplate;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Options;
using SolvaLio.CrossCutting.MailTemplate.Options;
using Dalririo.Quiosque.Domain.Resources;

namespace Dalririo.Quiosque.Domain.Services.Templates
{
    public class NovoUsuarioMailTemplate : FileMailTemplate, IMailTemplate
    {
        public const string NovoUsuario = nameof(NovoUsuario);

        public NovoUsuarioMailTemplate(IOptionsSnapshot<TemplateEmailOptions> options) : base(options.Value.NovoUsuario)
        {
        }
    }

    /// <summary>
    /// Carries subject, user name and link for the message; GetTemplateName returns the NovoUsuario
    /// constant, which ties these values to NovoUsuarioMailTemplate.
    /// </summary>
    internal class NovoUsuarioMailTemplateOptions : MailTemplateOptions<NovoUsuarioMailTemplate>
    {
        public NovoUsuarioMailTemplateOptions(string assunto, string usuario, string link)
        {
            Assunto = assunto;
            Usuario = usuario;
            Link = link;
        }

        public string Assunto { get; }

        public string Usuario { get; }

        public string Link { get; }

        public override string GetTemplateName() => NovoUsuarioMailTemplate.NovoUsuario;
    }
}
