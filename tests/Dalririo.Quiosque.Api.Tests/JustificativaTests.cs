/*
 * Checks the justification endpoints on the seeded data, where justification 1 is pending and
 * justification 2 is approved. Lookups by period, by day and by id must return the seeded values.
 * A new justification can be created, edited and deleted while pending, while editing or deleting
 * the approved one fails with 500 and leaves it unchanged. The last fact uses the repositories
 * directly in a DI scope to check that two entities added before any save get distinct ids.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Justifications of the sample employee: 1 is pending (late day), 2 is approved (checked day).
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class JustificativaTests
    {
        private readonly QuiosqueFactory _factory;

        public JustificativaTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task Buscar_PorPeriodoPorDiaEPorId()
        {
            var cliente = await _factory.ClienteAsync();

            var periodo = await cliente.GetFromJsonAsync<JsonElement>("/Justificativa/Periodo/2?pagina=1&tamanhoPagina=10");
            // The day is passed as yyyy-MM-dd, and only justification 1 falls on it.
            var dia = await cliente.GetFromJsonAsync<JsonElement>($"/Justificativa/Dia/{DateTime.Today.AddDays(-2):yyyy-MM-dd}");
            var justificativa = await cliente.GetFromJsonAsync<JsonElement>("/Justificativa/1");

            Assert.Contains("1", periodo.Itens().Valores("id"));
            Assert.Equal(new[] { "1" }, dia.EnumerateArray().Valores("id"));
            Assert.Equal("Atraso por consulta medica", justificativa.GetProperty("motivo").GetString());
            // The stored dataHora is that day plus eight hours.
            Assert.Equal(DateTime.Today.AddDays(-2).AddHours(8), justificativa.GetProperty("dataHora").GetDateTime());
        }

        [Fact]
        public async Task CadastrarEditarEApagar_EnquantoPendente()
        {
            var cliente = await _factory.ClienteAsync();
            // Six days back, away from the days the seeded justifications use.
            var dataHora = DateTime.Today.AddDays(-6).AddHours(10);

            // tipoJustificativa is sent as a one-letter code, and the response carries the new
            // justificativaId.
            var criada = await (await cliente.PostAsJsonAsync("/Justificativa", new { dataHora, motivo = "Consulta ao dentista", tipoJustificativa = "F" })).Content.ReadFromJsonAsync<JsonElement>();
            var id = criada.GetProperty("justificativaId").GetInt64();
            (await cliente.PutAsJsonAsync($"/Justificativa/{id}", new { dataHora, motivo = "Consulta ao dentista agendada", tipoJustificativa = "B" })).EnsureSuccessStatusCode();
            var editada = await cliente.GetFromJsonAsync<JsonElement>($"/Justificativa/{id}");
            (await cliente.DeleteAsync($"/Justificativa/{id}")).EnsureSuccessStatusCode();

            // After the edit, the reason and type read back as changed and the status is still P.
            Assert.Equal("Consulta ao dentista agendada B P", $"{editada.GetProperty("motivo")} {editada.GetProperty("tipoJustificativa")} {editada.GetProperty("status")}");
            // A 404 after the delete shows the justification is gone.
            Assert.Equal(HttpStatusCode.NotFound, (await cliente.GetAsync($"/Justificativa/{id}")).StatusCode);
        }

        [Fact]
        public async Task EditarEApagar_JustificativaAprovada_SaoRecusados()
        {
            var cliente = await _factory.ClienteAsync();

            // A payload shaped like the successful edit above, aimed at the approved
            // justification.
            var edicao = await cliente.PutAsJsonAsync("/Justificativa/2", new { dataHora = DateTime.Today.AddDays(-3).AddHours(13), motivo = "Motivo trocado depois", tipoJustificativa = "B" });
            var exclusao = await cliente.DeleteAsync("/Justificativa/2");

            Assert.Equal(HttpStatusCode.InternalServerError, edicao.StatusCode);
            Assert.Equal(HttpStatusCode.InternalServerError, exclusao.StatusCode);
            // Reading it back shows that neither call changed the stored reason.
            Assert.Equal("Saida antecipada para exame", (await cliente.GetFromJsonAsync<JsonElement>("/Justificativa/2")).GetProperty("motivo").GetString());
        }

        [Fact]
        public async Task Cadastrar_DuasAntesDeSalvar_RecebemIdsDiferentes()
        {
            // Nothing in this test saves, so the two entities are only added to the repository.
            using var scope = _factory.Services.CreateScope();
            // BuscarAsync is called with 1, 1, 1 and a default cancellation token.
            var funcionario = await scope.ServiceProvider.GetRequiredService<IFuncionarioRepository>().BuscarAsync(1, 1, 1, default);
            var repositorio = scope.ServiceProvider.GetRequiredService<IJustificativaRepository>();
            var primeira = new Justificativa(funcionario, DateTime.Today.AddDays(-5).AddHours(9), "Primeira", TipoJustificativa.Falta);
            var segunda = new Justificativa(funcionario, DateTime.Today.AddDays(-5).AddHours(10), "Segunda", TipoJustificativa.Falta);

            // No save follows, so the ids compared below are the ones the entities hold after
            // Adicionar alone.
            repositorio.Adicionar(primeira);
            repositorio.Adicionar(segunda);

            Assert.NotEqual(primeira.Id, segunda.Id);
        }
    }
}
