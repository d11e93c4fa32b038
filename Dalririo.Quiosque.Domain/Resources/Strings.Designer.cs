namespace Dalririo.Quiosque.Domain.Resources {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str do comando, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Dalririo.Quiosque.Domain.Resources.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso de tipo de alta segurança.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AplicacaoNaoConfigurada {
            get {
                return ResourceManager.GetString("AplicacaoNaoConfigurada", resourceCulture);
            }
        }
        
        public static string AprovacaoDocumento {
            get {
                return ResourceManager.GetString("AprovacaoDocumento", resourceCulture);
            }
        }

        public static string Arquivo {
            get {
                return ResourceManager.GetString("Arquivo", resourceCulture);
            }
        }
        
        public static string ArquivoNaoPodeSerVazio {
            get {
                return ResourceManager.GetString("ArquivoNaoPodeSerVazio", resourceCulture);
            }
        }
        
        public static string BancoDeDados_P1_NaoSuportado {
            get {
                return ResourceManager.GetString("BancoDeDados_P1_NaoSuportado", resourceCulture);
            }
        }
        
        public static string CaminhoDeConfiguracaoIncorreto {
            get {
                return ResourceManager.GetString("CaminhoDeConfiguracaoIncorreto", resourceCulture);
            }
        }
        
        public static string Campo_P1_Obrigatorio {
            get {
                return ResourceManager.GetString("Campo_P1_Obrigatorio", resourceCulture);
            }
        }
        
        public static string CartaoPontoJaEstaAprovado {
            get {
                return ResourceManager.GetString("CartaoPontoJaEstaAprovado", resourceCulture);
            }
        }
        
        public static string CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente {
            get {
                return ResourceManager.GetString("CodigoInvalidoSoliciteRecuperacaoDeSenhaNovamente", resourceCulture);
            }
        }
        
        public static string Diretorio {
            get {
                return ResourceManager.GetString("Diretorio", resourceCulture);
            }
        }
        
        public static string EnderecoDeEmail {
            get {
                return ResourceManager.GetString("EnderecoDeEmail", resourceCulture);
            }
        }
        
        public static string EssaJustificativaNaoPodeSerApagadaPorqueElaEsta_P1 {
            get {
                return ResourceManager.GetString("EssaJustificativaNaoPodeSerApagadaPorqueElaEsta_P1", resourceCulture);
            }
        }
        
        public static string EssaJustificativaNaoPodeSerEditadaPorqueElaEsta_P1 {
            get {
                return ResourceManager.GetString("EssaJustificativaNaoPodeSerEditadaPorqueElaEsta_P1", resourceCulture);
            }
        }
        
        public static string Funcionario {
            get {
                return ResourceManager.GetString("Funcionario", resourceCulture);
            }
        }
        
        public static string JaExisteUmaMarcacaoNesseHorario {
            get {
                return ResourceManager.GetString("JaExisteUmaMarcacaoNesseHorario", resourceCulture);
            }
        }
        
        public static string Justificativa {
            get {
                return ResourceManager.GetString("Justificativa", resourceCulture);
            }
        }
        
        public static string JustificativaAnexo {
            get {
                return ResourceManager.GetString("JustificativaAnexo", resourceCulture);
            }
        }
        
        public static string Licenca {
            get {
                return ResourceManager.GetString("Licenca", resourceCulture);
            }
        }
        
        public static string MovimentacaoFolha {
            get {
                return ResourceManager.GetString("MovimentacaoFolha", resourceCulture);
            }
        }
        
        public static string NaoProcessado {
            get {
                return ResourceManager.GetString("NaoProcessado", resourceCulture);
            }
        }
        
        public static string NenhumEmailCadastrado {
            get {
                return ResourceManager.GetString("NenhumEmailCadastrado", resourceCulture);
            }
        }
        
        public static string Notificacao {
            get {
                return ResourceManager.GetString("Notificacao", resourceCulture);
            }
        }
        
        public static string P1_DeveSerMaiorQue_P2 {
            get {
                return ResourceManager.GetString("P1_DeveSerMaiorQue_P2", resourceCulture);
            }
        }
        
        public static string P1_DeveTerEntre_P2_E_P3_Caracteres {
            get {
                return ResourceManager.GetString("P1_DeveTerEntre_P2_E_P3_Caracteres", resourceCulture);
            }
        }
        
        public static string P1_Invalida {
            get {
                return ResourceManager.GetString("P1_Invalida", resourceCulture);
            }
        }
        
        public static string P1_Invalido {
            get {
                return ResourceManager.GetString("P1_Invalido", resourceCulture);
            }
        }
        
        public static string P1_NaoEncontrada {
            get {
                return ResourceManager.GetString("P1_NaoEncontrada", resourceCulture);
            }
        }
        
        public static string P1_NaoEncontrado {
            get {
                return ResourceManager.GetString("P1_NaoEncontrado", resourceCulture);
            }
        }
        
        public static string P1_NaoPodeSerNulaOuVazia {
            get {
                return ResourceManager.GetString("P1_NaoPodeSerNulaOuVazia", resourceCulture);
            }
        }
        
        public static string Periodo {
            get {
                return ResourceManager.GetString("Periodo", resourceCulture);
            }
        }
        
        public static string RegistroPontoNaoAutorizado {
            get {
                return ResourceManager.GetString("RegistroPontoNaoAutorizado", resourceCulture);
            }
        }
        
        public static string SaldoAnterior {
            get {
                return ResourceManager.GetString("SaldoAnterior", resourceCulture);
            }
        }
        
        public static string SenhaAtual {
            get {
                return ResourceManager.GetString("SenhaAtual", resourceCulture);
            }
        }
        
        public static string SenhaIncorreta {
            get {
                return ResourceManager.GetString("SenhaIncorreta", resourceCulture);
            }
        }
        
        public static string Solicitacao {
            get {
                return ResourceManager.GetString("Solicitacao", resourceCulture);
            }
        }
        
        public static string SolicitacaoAnexo {
            get {
                return ResourceManager.GetString("SolicitacaoAnexo", resourceCulture);
            }
        }
        
        public static string TamanhoUploadExcedido_P1 {
            get {
                return ResourceManager.GetString("TamanhoUploadExcedido_P1", resourceCulture);
            }
        }
        
        public static string TipoArquivoNaoPermitido {
            get {
                return ResourceManager.GetString("TipoArquivoNaoPermitido", resourceCulture);
            }
        }
        
        public static string TributoPeriodo {
            get {
                return ResourceManager.GetString("TributoPeriodo", resourceCulture);
            }
        }
        
        public static string UrlApi {
            get {
                return ResourceManager.GetString("UrlApi", resourceCulture);
            }
        }
        
        public static string UrlApp {
            get {
                return ResourceManager.GetString("UrlApp", resourceCulture);
            }
        }
        
        public static string UsuarioEOuSenhaIncorretos {
            get {
                return ResourceManager.GetString("UsuarioEOuSenhaIncorretos", resourceCulture);
            }
        }
        
        public static string UsuarioNaoAutenticado {
            get {
                return ResourceManager.GetString("UsuarioNaoAutenticado", resourceCulture);
            }
        }
    }
}
