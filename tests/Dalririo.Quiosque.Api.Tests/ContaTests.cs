/*
 * Covers the employee account endpoints: sign-in by CPF and password, reading the profile, first
 * access and password recovery through e-mailed codes, unknown codes, and changing one's own
 * password. Codes come from the factory's last sent code, and the links built from them are looked
 * for in the captured logs. Tests that change the sample employee's password always set it back to
 * QuiosqueFactory.Senha, so other tests can still sign in through ClienteAsync.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// The shared collection fixture means these tests run against the same host and data as the
    /// other API test classes.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class ContaTests
    {
        private readonly QuiosqueFactory _factory;

        public ContaTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task Login_DaUmTokenQueAbreOPerfil()
        {
            // Without arguments, ClienteAsync signs in as the sample employee and returns a client
            // carrying the token.
            var cliente = await _factory.ClienteAsync();

            var perfil = await cliente.GetFromJsonAsync<JsonElement>("/Conta");

            Assert.Equal("MARIA DA SILVA", perfil.GetProperty("nome").GetString());
        }

        [Fact]
        public async Task Login_ComSenhaErrada_Responde401()
        {
            // The right CPF with a wrong password must give 401.
            var resposta = await _factory.CreateClient().PostAsJsonAsync("/Conta/Login", new { cpf = QuiosqueFactory.Cpf, senha = "errada" });

            Assert.Equal(HttpStatusCode.Unauthorized, resposta.StatusCode);
        }

        [Fact]
        public async Task PrimeiroAcesso_PeloCodigoDoEmail_CadastraASenha()
        {
            var cliente = _factory.CreateClient();
            // A first-access request for another seeded employee's e-mail makes the server send
            // the code read on the next line.
            await cliente.PostAsJsonAsync("/Conta/Usuario/Novo", new { email = "joao@example.com" });
            var codigo = _factory.UltimoCodigoEnviado();

            // The code must validate before it is used.
            var validacao = await cliente.GetFromJsonAsync<JsonElement>($"/Conta/Usuario/Novo/{codigo}");
            var cadastro = await cliente.PutAsJsonAsync($"/Conta/Usuario/Novo/Senha/{codigo}", new { novaSenha = "primeira1" });
            var reuso = await cliente.PutAsJsonAsync($"/Conta/Usuario/Novo/Senha/{codigo}", new { novaSenha = "outra1" });

            // The e-mailed link uses the novo-usuario hash route with the code as its last
            // segment.
            Assert.Contains(_factory.Logs, l => l.Contains($"/#/conta/novo-usuario/{codigo}"));
            Assert.True(validacao.GetProperty("isValid").GetBoolean());
            cadastro.EnsureSuccessStatusCode();
            // A first-access code is spent by a successful use and answers 404 afterwards.
            Assert.Equal(HttpStatusCode.NotFound, reuso.StatusCode);
            // Signing in with the new password for that CPF proves the registration took effect.
            var joao = await _factory.ClienteAsync("98765432100", "primeira1");
            Assert.Equal("JOAO DOS SANTOS", (await joao.GetFromJsonAsync<JsonElement>("/Conta")).GetProperty("nome").GetString());
        }

        [Theory]
        [InlineData("/Conta/Usuario/Novo/desconhecido")]
        [InlineData("/Conta/Senha/Recuperar/Validar/desconhecido")]
        [InlineData("/Configuracao/Senha/Recuperar/Validar/desconhecido")]
        public async Task CodigoDesconhecido_Responde404(string rota)
        {
            // Each route gets the literal code desconhecido, which matches no issued code.
            var resposta = await _factory.CreateClient().GetAsync(rota);

            Assert.Equal(HttpStatusCode.NotFound, resposta.StatusCode);
        }

        [Fact]
        public async Task RecuperarSenha_PeloCodigoDoEmail_TrocaASenha()
        {
            var cliente = _factory.CreateClient();
            await cliente.PostAsJsonAsync("/Conta/Senha/Recuperar", new { email = "maria@example.com" });
            var codigo = _factory.UltimoCodigoEnviado();

            // The recovery code must validate before the new password is posted with it.
            var validacao = await cliente.GetAsync($"/Conta/Senha/Recuperar/Validar/{codigo}");
            await cliente.PostAsJsonAsync($"/Conta/Senha/Recuperar/{codigo}", new { novaSenha = "recuperada1" });
            var reuso = await cliente.PostAsJsonAsync($"/Conta/Senha/Recuperar/{codigo}", new { novaSenha = "outra1" });

            // Signs in with the recovered password and restores the shared password before the
            // assertions run.
            var maria = await _factory.ClienteAsync(QuiosqueFactory.Cpf, "recuperada1");
            (await AlterarSenhaAsync(maria, "recuperada1", QuiosqueFactory.Senha)).EnsureSuccessStatusCode();
            Assert.Equal(HttpStatusCode.OK, validacao.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, reuso.StatusCode);
            // Recovery links use the nova-senha hash route.
            Assert.Contains(_factory.Logs, l => l.Contains($"/#/conta/nova-senha/{codigo}"));
        }

        [Fact]
        public async Task AlterarSenha_TrocaAPropriaSenha_EPedeASenhaAtualCerta()
        {
            var cliente = await _factory.ClienteAsync();

            var troca = await AlterarSenhaAsync(cliente, QuiosqueFactory.Senha, "trocada1");
            // Repeats the change with the old password on the same token; the token still works,
            // but the current-password check now fails with a SenhaAtual field error.
            var comSenhaAntiga = await AlterarSenhaAsync(cliente, QuiosqueFactory.Senha, "trocada1");
            // A fresh sign-in with the new password is used to restore the shared one.
            var volta = await AlterarSenhaAsync(await _factory.ClienteAsync(QuiosqueFactory.Cpf, "trocada1"), "trocada1", QuiosqueFactory.Senha);

            // Success is asserted only after the restoring call has run.
            troca.EnsureSuccessStatusCode();
            volta.EnsureSuccessStatusCode();
            Assert.Equal(HttpStatusCode.BadRequest, comSenhaAntiga.StatusCode);
            Assert.True((await comSenhaAntiga.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("erros").TryGetProperty("SenhaAtual", out _));
        }

        private static Task<HttpResponseMessage> AlterarSenhaAsync(HttpClient cliente, string senhaAtual, string novaSenha) =>
            cliente.PutAsJsonAsync("/Conta/Senha", new { senhaAtual, novaSenha });
    }
}
