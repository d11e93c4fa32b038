/*
 * Template file locations and a base URL bound from the TemplateEmail section; each getter throws
 * InvalidOperationException with the not-configured message when its value was never set, so a
 * missing entry surfaces when it is read rather than at binding.
 */
using Dalririo.Quiosque.Domain.Resources;
using System;

namespace Dalririo.Quiosque.Domain.Options
{
    public class TemplateEmailOptions
    {
        public const string TemplateEmail = "TemplateEmail";

        private string _esqueciSenha;

        private string _novoUsuario;

        private string _emailTesteConfiguracao;

        private string _baseURL;

        public string EsqueciSenha
        {
            // The template constructors read these getters, so a missing EsqueciSenha makes
            // constructing EsqueciSenhaMailTemplate fail.
            get => _esqueciSenha ?? throw new InvalidOperationException(Strings.AplicacaoNaoConfigurada);
            set => _esqueciSenha = value;
        }

        public string NovoUsuario
        {
            get => _novoUsuario ?? throw new InvalidOperationException(Strings.AplicacaoNaoConfigurada);
            set => _novoUsuario = value;
        }

        public string EmailTesteConfiguracao
        {
            get => _emailTesteConfiguracao ?? throw new InvalidOperationException(Strings.AplicacaoNaoConfigurada);
            set => _emailTesteConfiguracao = value;
        }

        public string BaseURL
        {
            get => _baseURL ?? throw new InvalidOperationException(Strings.AplicacaoNaoConfigurada);
            set => _baseURL = value;
        }
    }
}
