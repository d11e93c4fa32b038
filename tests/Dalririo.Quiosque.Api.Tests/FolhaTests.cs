/*
 * Checks the payslip of period 1, movement type 1 for the sample employee. The list must hold only
 * that payslip, and the detail's net must equal earnings minus deductions. The report must come
 * back as a PDF containing the name and the net in Brazilian number format, and a rejection reason
 * must show up among the approval interactions.
 */
using System;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// The payslip of period 1, movement type 1: list, detail, PDF and approval.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class FolhaTests
    {
        private readonly QuiosqueFactory _factory;

        public FolhaTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task ListaEDetalhe_LiquidoEhVencimentosMenosDescontos()
        {
            var cliente = await _factory.ClienteAsync();

            var lista = await cliente.GetFromJsonAsync<JsonElement>("/Folha?pagina=1&tamanhoPagina=10");
            var folha = await cliente.GetFromJsonAsync<JsonElement>("/Folha/1/1");

            var item = Assert.Single(lista.Itens());
            // Joining the two keys into one string compares both in a single assertion.
            Assert.Equal("1 1", $"{item.GetProperty("periodoId")} {item.GetProperty("tipoMovimento")}");
            // 3535.80 minus 411.31 gives 3124.49; the JSON numbers must keep two decimals for the
            // strings to match.
            Assert.Equal("3535.80 411.31 3124.49", $"{folha.GetProperty("totalVencimentos")} {folha.GetProperty("totalDescontos")} {folha.GetProperty("totalLiquido")}");
        }

        [Fact]
        public async Task Relatorio_EhUmPdfComNomeELiquido()
        {
            var resposta = await (await _factory.ClienteAsync()).GetAsync("/Folha/1/1/Relatorio");

            // Latin1 maps every byte to one character, so the raw PDF bytes can be searched as
            // text, including the accented letter below.
            var texto = Encoding.Latin1.GetString(await resposta.Content.ReadAsByteArrayAsync());
            Assert.Equal("application/pdf", resposta.Content.Headers.ContentType.MediaType);
            Assert.StartsWith("%PDF", texto);
            Assert.Contains("MARIA DA SILVA", texto);
            // The net in Brazilian format: a dot for thousands and a comma for decimals.
            Assert.Contains("Valor líquido: 3.124,49", texto);
        }

        [Fact]
        public async Task Aprovacao_ReprovarComMotivoApareceNosComentarios()
        {
            var cliente = await _factory.ClienteAsync();
            // A GUID suffix makes the reason unique, so Contains cannot match an earlier rejection
            // on the shared data.
            var motivo = $"Horas extras a menor {Guid.NewGuid():N}";

            (await cliente.PostAsJsonAsync("/Folha/1/1/Aprovacao/Confirmar", new { status = "R", motivoRejeicao = motivo })).EnsureSuccessStatusCode();

            var interacoes = await cliente.GetFromJsonAsync<JsonElement>("/Folha/1/1/Aprovacao?pagina=1&tamanhoPagina=10");
            Assert.Contains(motivo, interacoes.Itens().Valores("texto"));
        }
    }
}
