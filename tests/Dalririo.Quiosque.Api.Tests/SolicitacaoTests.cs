/*
 * Integration tests of HR requests: opening one, replying in its thread, listing it, and marking
 * HR's reply as read. A GUID in the subject lets the list check find this run's request among
 * those left by earlier runs in the shared database. The read test puts the flag back through SQL
 * in a finally block, so request 1 starts unread on every run even when an assertion fails.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Requests to HR and their threads; request 1 holds an unread reply from HR.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class SolicitacaoTests
    {
        private readonly QuiosqueFactory _factory;

        public SolicitacaoTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task AbrirResponderEListar()
        {
            var cliente = await _factory.ClienteAsync();
            // The "N" format gives 32 hex digits with no hyphens, so each run has a unique
            // subject.
            var assunto = $"Ferias {Guid.NewGuid():N}";

            var aberta = await (await cliente.PostAsJsonAsync("/Solicitacao", new { assunto, mensagem = "Posso tirar ferias em julho?" })).Content.ReadFromJsonAsync<JsonElement>();
            // The id returned on opening addresses the reply route and the thread lookup.
            var id = aberta.GetProperty("solicitacaoId").GetInt64();
            (await cliente.PostAsJsonAsync($"/Solicitacao/{id}", new { mensagem = "Seriam quinze dias." })).EnsureSuccessStatusCode();

            // The new request must be within the first page of 50 for the Contains check to pass.
            var lista = await cliente.GetFromJsonAsync<JsonElement>("/Solicitacao?pagina=1&tamanhoPagina=50");
            var conversa = await cliente.GetFromJsonAsync<JsonElement>($"/Solicitacao/{id}?pagina=1&tamanhoPagina=10");
            Assert.Contains($"{id} {assunto}", lista.Itens().Select(s => $"{s.GetProperty("id")} {s.GetProperty("assunto")}"));
            // Order() sorts the messages, so the check doesn't depend on the order the server
            // returns them in.
            Assert.Equal(new[] { "Posso tirar ferias em julho?", "Seriam quinze dias." }, conversa.Itens().Valores("mensagem").Order());
        }

        [Fact]
        public async Task MarcarLida_MarcaARespostaDoRh()
        {
            var cliente = await _factory.ClienteAsync();
            try
            {
                // Precondition: the HR reply starts unread. Otherwise the PUT's effect can't be
                // seen.
                Assert.False(await RespostaDoRhLidaAsync(cliente));

                (await cliente.PutAsync("/Solicitacao/1", null)).EnsureSuccessStatusCode();

                Assert.True(await RespostaDoRhLidaAsync(cliente));
            }
            finally
            {
                // Runs even if an assertion fails, restoring the unread state that the first
                // assertion needs on the next run.
                await _factory.ExecutarAsync($"UPDATE APO228 SET SIN_STATUS_LIDO = 0 WHERE SIN_COD_SFU = 1 AND SIN_ORI_SIN = 'R'");
            }
        }

        /// <summary>
        /// Single throws unless exactly one entry with origin "R" is in the first ten of the
        /// thread.
        /// </summary>
        private static async Task<bool> RespostaDoRhLidaAsync(HttpClient cliente) =>
            (await cliente.GetFromJsonAsync<JsonElement>("/Solicitacao/1?pagina=1&tamanhoPagina=10")).Itens()
                .Single(i => i.GetProperty("origem").GetString() == "R").GetProperty("lida").GetBoolean();
    }
}
