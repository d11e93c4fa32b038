/*
 * Checks the time card endpoints with the seeded sample employee. Fetching period 2 must give 30
 * daily rows keyed by date, with the weekend schedule text on days outside the seeded movement
 * window and the expected status codes on the two days with justifications. An unknown period ends
 * in 500. The approval tests reject period 1 with a reason and a comment and read the status and
 * the interactions back; a rejection without a reason must give a field error.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// The time card of a period and its approval by the employee.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class CartaoPontoTests
    {
        private readonly QuiosqueFactory _factory;

        public CartaoPontoTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task Buscar_UmaLinhaPorDiaComHorarioDeFimDeSemanaEStatus()
        {
            // ToDictionary throws on a repeated date, so this also asserts one row per day.
            var dias = (await (await _factory.ClienteAsync()).GetFromJsonAsync<JsonElement>("/CartaoPonto/2")).EnumerateArray()
                .ToDictionary(d => d.GetProperty("data").GetDateTime());

            // Only days before four days ago, or from today on, are treated as having no movement.
            // With today a Wednesday, for example, the excluded window runs from the previous
            // Saturday through Tuesday.
            var semMovimento = dias.Where(d => d.Key < DateTime.Today.AddDays(-4) || d.Key >= DateTime.Today).ToList();
            Assert.Equal(30, dias.Count);
            Assert.All(semMovimento.Where(d => d.Key.DayOfWeek == DayOfWeek.Saturday), d => Assert.Equal("08:00 12:00", d.Value.GetProperty("horario").GetString()));
            Assert.All(semMovimento.Where(d => d.Key.DayOfWeek == DayOfWeek.Sunday), d => Assert.Equal("DOMINGO DESCANSO", d.Value.GetProperty("horario").GetString()));
            // Checked day with an approved justification, then the late day with a pending one
            Assert.Equal(1, dias[DateTime.Today.AddDays(-3)].GetProperty("status").GetInt32());
            Assert.Equal(5, dias[DateTime.Today.AddDays(-2)].GetProperty("status").GetInt32());
        }

        [Fact]
        public async Task Buscar_PeriodoInexistente_Falha()
        {
            var resposta = await (await _factory.ClienteAsync()).GetAsync("/CartaoPonto/99");

            Assert.Equal(HttpStatusCode.InternalServerError, resposta.StatusCode);
        }

        [Fact]
        public async Task Aprovacao_ReprovarGuardaStatusEMotivo()
        {
            var cliente = await _factory.ClienteAsync();
            // GUID suffixes keep both texts unique, so Contains cannot match text left by an
            // earlier run on the shared data.
            var motivo = $"Falta o abono {Guid.NewGuid():N}";
            var comentario = $"Segue o atestado {Guid.NewGuid():N}";

            // Read before rejecting, so period 1 must be among the pending approvals at the start.
            var pendentes = await cliente.GetFromJsonAsync<JsonElement>("/CartaoPonto/Aprovacao?pagina=1&tamanhoPagina=10");
            (await cliente.PostAsJsonAsync("/CartaoPonto/1/Aprovacao/Confirmar", new { status = "R", motivoRejeicao = motivo })).EnsureSuccessStatusCode();
            (await cliente.PostAsJsonAsync("/CartaoPonto/1/Aprovacao", new { texto = comentario })).EnsureSuccessStatusCode();

            Assert.Contains("1", pendentes.Itens().Valores("periodoId"));
            // The status R is read back after the confirm call.
            Assert.Equal("R", (await cliente.GetFromJsonAsync<JsonElement>("/CartaoPonto/1/Aprovacao/Status")).GetProperty("status").GetString());
            var textos = (await cliente.GetFromJsonAsync<JsonElement>("/CartaoPonto/1/Aprovacao?pagina=1&tamanhoPagina=10")).Itens().Valores("texto");
            // The rejection reason must appear among the interactions alongside the separately
            // posted comment.
            Assert.Contains(motivo, textos);
            Assert.Contains(comentario, textos);
        }

        [Fact]
        public async Task Aprovacao_ReprovarSemMotivo_Responde400()
        {
            // Status R without motivoRejeicao must fail validation with an error keyed
            // MotivoRejeicao.
            var resposta = await (await _factory.ClienteAsync()).PostAsJsonAsync("/CartaoPonto/1/Aprovacao/Confirmar", new { status = "R" });

            Assert.Equal(HttpStatusCode.BadRequest, resposta.StatusCode);
            Assert.True((await resposta.Content.ReadFromJsonAsync<JsonElement>()).GetProperty("erros").TryGetProperty("MotivoRejeicao", out _));
        }
    }
}
