/*
 * Integration tests of the punch routes, each logging in through the shared factory and calling
 * /Marcacao with the bearer client it returns. The registration test posts a punch and then reads
 * the day's list through the same client, so it depends on the GET returning what the POST just
 * stored. All classes in the "Api" collection share one host, database and log queue, so the
 * assertions check for presence and not exact counts.
 */
using Dalririo.Quiosque.Domain.Resources;
using System;
using System.Globalization;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Server time and the day's punches through the web collector.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class MarcacaoTests
    {
        /// <summary>
        /// One instance, supplied by xUnit, is shared by every test class in the collection.
        /// </summary>
        private readonly QuiosqueFactory _factory;

        public MarcacaoTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task DataAtual_DaAHoraDoServidorEmTexto()
        {
            var resposta = await (await _factory.ClienteAsync()).GetAsync("/Marcacao/DataAtual");

            // The current time comes back as plain text, not JSON, so it is parsed straight from
            // the body with the invariant culture.
            Assert.Equal("text/plain", resposta.Content.Headers.ContentType.MediaType);
            var dataAtual = DateTimeOffset.Parse(await resposta.Content.ReadAsStringAsync(), CultureInfo.InvariantCulture);
            // The host runs in the test process, so server time and test time come from the same
            // clock and a one-minute window either side is enough.
            Assert.InRange(dataAtual, DateTimeOffset.Now.AddMinutes(-1), DateTimeOffset.Now.AddMinutes(1));
        }

        [Fact]
        public async Task BuscarDia_TrazSoAsMarcacoesDeHoje()
        {
            var marcacoes = await (await _factory.ClienteAsync()).GetFromJsonAsync<JsonElement>("/Marcacao");

            // Every punch must fall on today's local date; an empty array also passes, since
            // Assert.All has nothing to check.
            Assert.All(marcacoes.EnumerateArray(), m => Assert.Equal(DateTime.Today, m.GetProperty("dataHora").GetDateTime().Date));
        }

        [Fact]
        public async Task BuscarDia_SemColetorWeb_Responde401ComMensagem()
        {
            // This login succeeds but, per the test name, has no web collector, so the route
            // answers 401 with the resource message under "message".
            var resposta = await (await _factory.ClienteAsync("11144477735", QuiosqueFactory.Senha)).GetAsync("/Marcacao");

            Assert.Equal(HttpStatusCode.Unauthorized, resposta.StatusCode);
            Assert.Equal(Strings.RegistroPontoNaoAutorizado, (await resposta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("message").GetString());
        }

        [Fact]
        public async Task Registrar_GravaComCoordenadasEIntegra()
        {
            var cliente = await _factory.ClienteAsync();

            // The coordinates are sent as a nested object, with gmt as a plain number.
            var resposta = await cliente.PostAsJsonAsync("/Marcacao", new { senha = QuiosqueFactory.Senha, gmt = -3, coordenadas = new { latitude = -23.5, longitude = -46.25 } });

            resposta.EnsureSuccessStatusCode();
            var marcacoes = await cliente.GetFromJsonAsync<JsonElement>("/Marcacao");
            // The coordinates are compared as raw JSON text, so property order and number
            // formatting in the response must match exactly.
            Assert.Contains("{\"latitude\":-23.5,\"longitude\":-46.25}", marcacoes.EnumerateArray().Valores("coordenadas"));
            // Integration is seen only through the captured log, which holds every message since
            // the host started, not only those from this request.
            Assert.Contains(_factory.Logs, l => l.Contains("Fim da integração"));
        }

        [Fact]
        public async Task Registrar_ComSenhaErrada_Responde401()
        {
            var resposta = await (await _factory.ClienteAsync()).PostAsJsonAsync("/Marcacao", new { senha = "errada", gmt = -3 });

            Assert.Equal(HttpStatusCode.Unauthorized, resposta.StatusCode);
        }
    }
}
