/*
 * Email template for password recovery: the constructor hands the configured EsqueciSenha location
 * to FileMailTemplate, so an unset value throws InvalidOperationException on construction.
 */
using SolvaLio.CrossCutting.MailTemplate;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Options;
using SolvaLio.CrossCutting.MailTemplate.Options;
using Dalririo.Quiosque.Domain.Resources;

namespace Dalririo.Quiosque.Domain.Services.Templates
{
    public class EsqueciSenhaMailTemplate : FileMailTemplate, IMailTemplate
    {
        public const string EsqueciSenha = nameof(EsqueciSenha);

        public EsqueciSenhaMailTemplate(IOptionsSnapshot<TemplateEmailOptions> options) : base(options.Value.EsqueciSenha)
        {
        }
    }

    /// <summary>
    /// Carries subject, user name and link for the message; GetTemplateName returns the
    /// EsqueciSenha constant, which ties these values to EsqueciSenhaMailTemplate.
    /// </summary>
    internal class EsqueciSenhaMailTemplateOptions : MailTemplateOptions<EsqueciSenhaMailTemplate>
    {
        public EsqueciSenhaMailTemplateOptions(string assunto, string usuario, string link)
        {
            Assunto = assunto;
            Usuario = usuario;
            Link = link;
        }

        public string Assunto { get; }

        public string Usuario { get; }

        public string Link { get; }

        public override string GetTemplateName() => EsqueciSenhaMailTemplate.EsqueciSenha;
    }
}
