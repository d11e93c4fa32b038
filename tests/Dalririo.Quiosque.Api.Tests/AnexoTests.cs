/*
 * Exercises the attachment endpoints of justification 1 and request 1 through the shared test
 * host. Each theory case switches the integration settings to cloud or local storage, posts a
 * small PDF under a unique name, then lists, downloads and deletes it. It always switches back to
 * local storage in a finally block, so the shared settings do not carry over to other tests in the
 * collection. The two facts check that a non-PDF upload gets 400 and that a file name reaching
 * outside the folder gets 404.
 */
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Attachments of justification 1 and request 1, in the local folder and in the cloud.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class AnexoTests
    {
        /// <summary>
        /// Local storage root, searched recursively after the upload; with cloud storage on, the
        /// file must not appear anywhere under it.
        /// </summary>
        private const string PastaLocal = "/tmp/quiosque/empresa";
        /// <summary>
        /// A minimal PDF header and trailer; the same bytes are uploaded and must come back
        /// unchanged on download.
        /// </summary>
        private static readonly byte[] _pdf = Encoding.ASCII.GetBytes("%PDF-1.4\n%%EOF\n");

        private readonly QuiosqueFactory _factory;

        public AnexoTests(QuiosqueFactory factory) => _factory = factory;

        [Theory]
        [InlineData("Justificativa", false)]
        [InlineData("Justificativa", true)]
        [InlineData("Solicitacao", false)]
        [InlineData("Solicitacao", true)]
        public async Task EnviarListarBaixarEApagar(string tipo, bool nuvem)
        {
            var cliente = await _factory.ClienteAsync();
            var rota = $"/{tipo}/1/Anexo";
            // A fresh GUID in the name keeps runs apart, so the single-match search and the list
            // checks cannot hit an earlier upload.
            var nome = $"anexo-{Guid.NewGuid():N}.pdf";
            await UsarNuvemAsync(nuvem);
            try
            {
                (await cliente.PostAsync(rota, Arquivo(nome, "application/pdf"))).EnsureSuccessStatusCode();
                // True only when the folder exists and exactly one file carries the name; a
                // missing folder counts as not stored locally.
                var local = Directory.Exists(PastaLocal) && Directory.GetFiles(PastaLocal, nome, SearchOption.AllDirectories).Length == 1;
                var lista = await cliente.GetFromJsonAsync<JsonElement>(rota);
                var baixado = await cliente.GetByteArrayAsync($"{rota}?fileName={nome}");
                (await cliente.DeleteAsync($"{rota}?fileName={nome}")).EnsureSuccessStatusCode();

                // All requests, including the delete, run before any assertion, so the uploaded
                // file is removed even when an assertion fails.
                Assert.Equal(!nuvem, local);
                Assert.Contains(nome, lista.EnumerateArray().Valores("fileName"));
                Assert.Equal(_pdf, baixado);
                // Listing again after the delete shows the name is gone.
                Assert.DoesNotContain(nome, (await cliente.GetFromJsonAsync<JsonElement>(rota)).EnumerateArray().Valores("fileName"));
            }
            finally
            {
                await UsarNuvemAsync(false);
            }
        }

        [Fact]
        public async Task Enviar_TipoNaoPermitido_Responde400()
        {
            // The bytes are the same PDF, but the name is .txt and the declared type is
            // text/plain, so the request differs from a valid upload only in those two.
            var resposta = await (await _factory.ClienteAsync()).PostAsync("/Justificativa/1/Anexo", Arquivo("anexo.txt", "text/plain"));

            Assert.Equal(HttpStatusCode.BadRequest, resposta.StatusCode);
        }

        [Fact]
        public async Task Baixar_NomeForaDaPasta_Responde404()
        {
            // Escaped so the relative segment reaches the server inside the fileName query value
            // instead of being resolved by the client.
            var resposta = await (await _factory.ClienteAsync()).GetAsync($"/Justificativa/1/Anexo?fileName={Uri.EscapeDataString("../x.pdf")}");

            Assert.Equal(HttpStatusCode.NotFound, resposta.StatusCode);
        }

        private static MultipartFormDataContent Arquivo(string nome, string tipoConteudo)
        {
            var arquivo = new ByteArrayContent(_pdf);
            arquivo.Headers.ContentType = new MediaTypeHeaderValue(tipoConteudo);
            // The form field is named anexo; the file name given here is the one later expected in
            // the listing and used to download and delete.
            return new MultipartFormDataContent { { arquivo, "anexo", nome } };
        }

        private async Task UsarNuvemAsync(bool nuvem)
        {
            // Writes through a scoped IConfigurationWriter taken from the host's services, and
            // relies on the next request seeing the new storage choice; only DalririoCloud differs
            // between calls.
            using var scope = _factory.Services.CreateScope();
            await scope.ServiceProvider.GetRequiredService<IConfigurationWriter>()
                .WriteAsync(IntegracaoOptions.Integracao, new IntegracaoOptions { LocalInstalacao = "WPE0001", LocalGravacaoLog = string.Empty, DalririoCloud = nuvem });
        }
    }
}
