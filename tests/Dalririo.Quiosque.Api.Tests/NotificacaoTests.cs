/*
 * Integration tests of the notification routes for the factory's default employee. Each PUT on a
 * notification flips its read status, so the first test reads the status before, after one PUT and
 * after a second PUT. The second PUT leaves notification 1 unread again for later tests and runs.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Notifications of the sample employee; notification 1 starts unread.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class NotificacaoTests
    {
        private readonly QuiosqueFactory _factory;

        public NotificacaoTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task ListarBuscarEAlternarLeitura()
        {
            var cliente = await _factory.ClienteAsync();

            var lista = await cliente.GetFromJsonAsync<JsonElement>("/Notificacao?pagina=1&tamanhoPagina=10");
            var antes = await cliente.GetFromJsonAsync<JsonElement>("/Notificacao/1");
            (await cliente.PutAsync("/Notificacao/1", null)).EnsureSuccessStatusCode();
            // After one PUT the same notification reads as read.
            var lida = await cliente.GetFromJsonAsync<JsonElement>("/Notificacao/1");
            (await cliente.PutAsync("/Notificacao/1", null)).EnsureSuccessStatusCode();
            // A second PUT flips the status back, restoring the starting state in the shared
            // database.
            var depois = await cliente.GetFromJsonAsync<JsonElement>("/Notificacao/1");

            // The list is paged, so notification 1 must be within the first page of ten.
            Assert.Contains("1", lista.Itens().Valores("id"));
            Assert.Equal("Holerite disponivel", antes.GetProperty("titulo").GetString());
            // Joining the three statuses into one string checks the whole sequence in a single
            // assertion, with the expected "False True False".
            Assert.Equal("False True False", $"{antes.GetProperty("status")} {lida.GetProperty("status")} {depois.GetProperty("status")}");
        }

        [Fact]
        public async Task IdInexistente_Responde404()
        {
            var cliente = await _factory.ClienteAsync();

            // An unknown id gives 404 on both the lookup and the toggle.
            var busca = await cliente.GetAsync("/Notificacao/999");
            var alteracao = await cliente.PutAsync("/Notificacao/999", null);

            Assert.Equal(HttpStatusCode.NotFound, busca.StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, alteracao.StatusCode);
        }
    }
}
