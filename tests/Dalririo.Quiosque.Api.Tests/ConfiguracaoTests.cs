/*
 * Drives the administration endpoints: admin login failures, saving and rereading the settings,
 * changing and recovering the admin password, and the database and e-mail connection tests. Tests
 * that change shared state put it back before asserting. The settings are posted again with the
 * original application URL, and every password change ends by restoring the constant admin
 * password so later tests can still sign in. Recovery codes come from the factory's record of the
 * last code sent, and the e-mail test searches the captured logs.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Administration: admin sign-in, settings, admin password and the connection tests.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class ConfiguracaoTests
    {
        /// <summary>
        /// The admin password the shared host starts with; any test that changes it must restore
        /// it.
        /// </summary>
        private const string SenhaAdmin = "admin21";

        private readonly QuiosqueFactory _factory;

        public ConfiguracaoTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task LoginAdmin_ComSenhaErrada_Responde401ComResult()
        {
            // A failed login must still return a body with isValid false and a non-empty message.
            var resposta = await LoginAdminAsync("errada");

            var resultado = await resposta.Content.ReadFromJsonAsync<JsonElement>();
            Assert.Equal(HttpStatusCode.Unauthorized, resposta.StatusCode);
            Assert.False(resultado.GetProperty("isValid").GetBoolean());
            Assert.False(string.IsNullOrEmpty(resultado.GetProperty("message").GetString()));
        }

        [Fact]
        public async Task Configuracao_SalvaEReleOValorAlterado()
        {
            var admin = await _factory.AdminAsync();
            // JsonNode lets the test edit single fields and post the whole document back.
            var configuracao = JsonNode.Parse(await admin.GetStringAsync("/Configuracao"));
            var original = configuracao["baseUrl"]["urlAplicacao"].GetValue<string>();
            // Both passwords are set explicitly on the document that is posted twice below.
            configuracao["bancoDados"]["senha"] = "quiosque";
            configuracao["email"]["senha"] = "segredo";

            configuracao["baseUrl"]["urlAplicacao"] = "http://quiosque.example.com";
            (await admin.PostAsync("/Configuracao", JsonContent.Create(configuracao))).EnsureSuccessStatusCode();
            // Reread before restoring; the original URL is posted back before any assertion runs.
            var relida = await admin.GetFromJsonAsync<JsonElement>("/Configuracao");
            configuracao["baseUrl"]["urlAplicacao"] = original;
            (await admin.PostAsync("/Configuracao", JsonContent.Create(configuracao))).EnsureSuccessStatusCode();

            Assert.Equal("http://quiosque.example.com", relida.GetProperty("baseUrl").GetProperty("urlAplicacao").GetString());
            // The admin e-mail must survive a save that changed only the URL.
            Assert.Equal("admin@example.com", relida.GetProperty("emailAdmin").GetString());
        }

        [Fact]
        public async Task AlterarSenhaAdmin_ValeNoProximoLogin()
        {
            var admin = await _factory.AdminAsync();

            (await AlterarSenhaAsync(admin, SenhaAdmin, "trocada1")).EnsureSuccessStatusCode();
            // The login with the new password is attempted before the old one is restored; only
            // its status is asserted later.
            var login = await LoginAdminAsync("trocada1");
            (await AlterarSenhaAsync(admin, "trocada1", SenhaAdmin)).EnsureSuccessStatusCode();

            Assert.Equal(HttpStatusCode.OK, login.StatusCode);
        }

        [Fact]
        public async Task RecuperarSenhaAdmin_PeloCodigoDoEmail_TrocaASenha()
        {
            var admin = await _factory.AdminAsync();
            var cliente = _factory.CreateClient();
            // Posting the admin e-mail makes the server send a recovery code, which the factory
            // keeps as the last one sent.
            await cliente.PostAsJsonAsync("/Configuracao/Senha/Recuperar", new { email = "admin@example.com" });
            var codigo = _factory.UltimoCodigoEnviado();

            var validacao = await cliente.GetAsync($"/Configuracao/Senha/Recuperar/Validar/{codigo}");
            (await cliente.PostAsJsonAsync($"/Configuracao/Senha/Recuperar/{codigo}", new { novaSenha = "recuperada1" })).EnsureSuccessStatusCode();
            // A second use of the same code must answer 404, so each code resets the password only
            // once.
            var reuso = await cliente.PostAsJsonAsync($"/Configuracao/Senha/Recuperar/{codigo}", new { novaSenha = "outra1" });
            // The login proves the new password, and the admin client's earlier token is then used
            // to change it back to the constant.
            var login = await LoginAdminAsync("recuperada1");
            (await AlterarSenhaAsync(admin, "recuperada1", SenhaAdmin)).EnsureSuccessStatusCode();

            Assert.Equal(HttpStatusCode.OK, validacao.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, reuso.StatusCode);
            Assert.Equal(HttpStatusCode.OK, login.StatusCode);
        }

        [Fact]
        public async Task TestesDeConexao_RespondemSucesso_EOEmailDeTesteSai()
        {
            var admin = await _factory.AdminAsync();

            // Both connection tests point at the local machine; the database result is checked by
            // its exact message text.
            var banco = await admin.PostAsJsonAsync("/Configuracao/Teste/BancoDados", new { endereco = "127.0.0.1", nome = "wpe", usuario = "quiosque", senha = "quiosque", tipo = "mysql", porta = 3306 });
            var email = await admin.PostAsJsonAsync("/Configuracao/Teste/Email", new { endereco = "teste@example.com", usuario = "quiosque@example.com", senha = "segredo", smtp = "127.0.0.1", porta = 25, ssl = false });

            Assert.Equal("Teste de envio de conexão com banco de dados realizado com sucesso!", (await banco.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());
            Assert.True((await email.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("isValid").GetBoolean());
            // The e-mail test must leave a log line naming the recipient, found among the logs the
            // factory collects.
            Assert.Contains(_factory.Logs, l => l.Contains("email de testes para teste@example.com"));
        }

        /// <summary>
        /// Each login uses a fresh client without a token.
        /// </summary>
        private Task<HttpResponseMessage> LoginAdminAsync(string senha) =>
            _factory.CreateClient().PostAsJsonAsync("/Configuracao/Login", new { usuario = "admin", senha });

        /// <summary>
        /// Static, so the caller passes in the signed-in admin client.
        /// </summary>
        private static Task<HttpResponseMessage> AlterarSenhaAsync(HttpClient admin, string senhaAtual, string novaSenha) =>
            admin.PutAsJsonAsync("/Configuracao/Senha", new { senhaAtual, novaSenha });
    }
}
