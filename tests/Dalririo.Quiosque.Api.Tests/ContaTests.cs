using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    [Collection(ApiCollection.Nome)]
    public class ContaTests
    {
        private readonly QuiosqueFactory _factory;

        public ContaTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task Login_DaUmTokenQueAbreOPerfil()
        {
            var cliente = await _factory.ClienteAsync();

            var perfil = await cliente.GetFromJsonAsync<JsonElement>("/Conta");

            Assert.Equal("MARIA DA SILVA", perfil.GetProperty("nome").GetString());
        }

        [Fact]
        public async Task Login_ComSenhaErrada_Responde401()
        {
            var resposta = await _factory.CreateClient().PostAsJsonAsync("/Conta/Login", new { cpf = QuiosqueFactory.Cpf, senha = "errada" });

            Assert.Equal(HttpStatusCode.Unauthorized, resposta.StatusCode);
        }
    }
}
