/*
 * Email template for the configuration test message: the constructor hands the configured
 * EmailTesteConfiguracao location to FileMailTemplate, so an unset value throws on construction.
 */
using SolvaLio.CrossCutting.MailTemplate;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Options;
using SolvaLio.CrossCutting.MailTemplate.Options;
using Dalririo.Quiosque.Domain.Resources;

namespace Dalririo.Quiosque.Domain.Services.Templates
{
    public class TesteConfiguracaoMailTemplate : FileMailTemplate, IMailTemplate
    {
        public const string TesteConfiguracaoEmail = nameof(TesteConfiguracaoEmail);

        public TesteConfiguracaoMailTemplate(IOptionsSnapshot<TemplateEmailOptions> options) : base(options.Value.EmailTesteConfiguracao)
        {
        }
    }

    /// <summary>
    /// Carries only the subject; GetTemplateName returns the TesteConfiguracaoEmail constant, which
    /// ties it to TesteConfiguracaoMailTemplate.
    /// </summary>
    internal class TesteConfiguracaoMailTemplateOptions : MailTemplateOptions<TesteConfiguracaoMailTemplate>
    {
        public TesteConfiguracaoMailTemplateOptions(string assunto)
        {
            Assunto = assunto;
        }

        public string Assunto { get; }

        public override string GetTemplateName() => TesteConfiguracaoMailTemplate.TesteConfiguracaoEmail;
    }
}
