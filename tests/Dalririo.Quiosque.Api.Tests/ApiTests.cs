/*
 * Checks the API surface through the test host. The generated Swagger document must mark the
 * OAuth2 requirement and the 401/403 answers only on protected operations, and the Swagger UI page
 * must serve. Missing or wrong-role tokens must give 401 and 403, and empty required fields must
 * give 400 with one entry per field under erros.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// The API surface: Swagger and the answers for missing rights and invalid input.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class ApiTests
    {
        private readonly QuiosqueFactory _factory;

        public ApiTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task Swagger_MarcaASegurancaSoNasOperacoesProtegidas()
        {
            // A plain client without a token, so the document itself must be reachable
            // anonymously.
            var documento = await _factory.CreateClient().GetFromJsonAsync<JsonElement>("/swagger/v1/swagger.json");

            var protegida = documento.GetProperty("paths").GetProperty("/Conta").GetProperty("get");
            var anonima = documento.GetProperty("paths").GetProperty("/Conta/Login").GetProperty("post");
            Assert.True(documento.GetProperty("components").GetProperty("securitySchemes").TryGetProperty("oauth2", out _));
            Assert.True(protegida.GetProperty("responses").TryGetProperty("401", out _));
            Assert.True(protegida.GetProperty("responses").TryGetProperty("403", out _));
            // security is an array of requirement objects; the first must name the oauth2 scheme
            // declared under components.
            Assert.True(protegida.GetProperty("security")[0].TryGetProperty("oauth2", out _));
            // The login operation must carry neither a security entry nor a 401 response.
            Assert.False(anonima.TryGetProperty("security", out _));
            Assert.False(anonima.GetProperty("responses").TryGetProperty("401", out _));
        }

        [Fact]
        public async Task SwaggerUi_Responde200()
        {
            var resposta = await _factory.CreateClient().GetAsync("/swagger/index.html");

            Assert.Equal(HttpStatusCode.OK, resposta.StatusCode);
        }

        [Fact]
        public async Task Rotas_SemTokenRespondem401_EComPapelErrado403()
        {
            var semToken = await _factory.CreateClient().GetAsync("/Conta");
            // ClienteAsync signs in as an ordinary employee, so the admin configuration route
            // answers 403 rather than 401.
            var usuarioEmRotaDeAdmin = await (await _factory.ClienteAsync()).GetAsync("/Configuracao");

            Assert.Equal(HttpStatusCode.Unauthorized, semToken.StatusCode);
            Assert.Equal(HttpStatusCode.Forbidden, usuarioEmRotaDeAdmin.StatusCode);
        }

        [Fact]
        public async Task CampoObrigatorioVazio_Responde400ComOErroDoCampo()
        {
            var resposta = await _factory.CreateClient().PostAsJsonAsync("/Conta/Login", new { cpf = "", senha = "" });

            // Errors are keyed by property name in Pascal case, such as Cpf and Senha here.
            var erros = (await resposta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("erros");
            Assert.Equal(HttpStatusCode.BadRequest, resposta.StatusCode);
            Assert.True(erros.TryGetProperty("Cpf", out _));
            Assert.True(erros.TryGetProperty("Senha", out _));
        }
    }
}
