/*
 * Wraps the HTTP calls for a justificativa's attachments: fetch one file, list files, upload one
 * and delete one, all on the route Justificativa/{id}/Anexo under Urls.BaseUrl. Each method checks
 * its inputs first and returns a failed Result with a Portuguese message before any request is
 * made. The numeric ids go through ValidarParametros, except in BuscarArquivoAsync, which checks
 * only the file name. When the status is not a success, the body is read as a Result and only its
 * Message is passed on, so the status code is not kept.
 */
using Dalririo.Quiosque.IO.Client.DTO;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.IO.Client.Services
{
    public class JustificativaAnexoService
    {
        /// <summary>
        /// Injected client used by every request; the service keeps no other state between calls.
        /// </summary>
        private readonly HttpClient _client;
        public JustificativaAnexoService(HttpClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Ids of zero are not rejected here and go into the URL as they are; on success the body
        /// is read as AnexoDownloadViewModel.
        /// </summary>
        public async Task<Result<AnexoDownloadViewModel>> BuscarArquivoAsync(long justificativaId, long empresaId, int numeroSerie, string fileName, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return Result.Fail("Nome do arquivo é obrigatório");
            }

            var uri = new System.Uri(Urls.BaseUrl);
            // EscapeDataString keeps spaces and reserved characters inside the query value: ids 5,
            // 2, 7 and "nota fiscal.pdf" give
            // Justificativa/5/Anexo?empresaId=2&numeroSerie=7&fileName=nota%20fiscal.pdf.
            string relativePath = $"Justificativa/{justificativaId}/Anexo?empresaId={empresaId}&numeroSerie={numeroSerie}&fileName={System.Uri.EscapeDataString(fileName)}";

            // The path is joined as plain text to the base address's string form, so that text
            // must end where the path can follow directly, such as with a slash.
            using var response = await _client.GetAsync(uri + relativePath, cancellationToken);

            // On failure the body is expected to be a Result; its Message becomes the failed
            // result's message.
            if (!response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<Result>(cancellationToken);

                return Result<AnexoDownloadViewModel>.Fail(result.Message);
            }

            var anexo = await response.Content.ReadAsAsync<AnexoDownloadViewModel>(cancellationToken);

            return new Result<AnexoDownloadViewModel>(true, anexo, null);
        }

        /// <summary>
        /// Same route and query as BuscarArquivoAsync, but the ids are validated and the body is
        /// read as a list.
        /// </summary>
        public async Task<Result<IEnumerable<AnexoViewModel>>> ListarArquivosAsync(long justificativaId, long empresaId, int numeroSerie, string fileName, CancellationToken cancellationToken = default)
        {
            var parametros = ValidarParametros(justificativaId, empresaId, numeroSerie);

            if (!parametros.Item1)
            {
                return Result.Fail(parametros.Item2);
            }

            var uri = new System.Uri(Urls.BaseUrl);
            // A null fileName is sent as an empty value, so the fileName key is always present in
            // the query.
            string relativePath = $"Justificativa/{justificativaId}/Anexo?empresaId={empresaId}&numeroSerie={numeroSerie}&fileName={System.Uri.EscapeDataString(fileName ?? string.Empty)}";

            using var response = await _client.GetAsync(uri + relativePath, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<Result>(cancellationToken);

                return Result<IEnumerable<AnexoViewModel>>.Fail(result.Message);
            }

            var anexos = await response.Content.ReadAsAsync<IEnumerable<AnexoViewModel>>(cancellationToken);

            return new Result<IEnumerable<AnexoViewModel>>(true, anexos, null);
        }

        public async Task<Result> EnviarArquivoAsync(long justificativaId, long empresaId, int numeroSerie, IFormFile anexo, CancellationToken cancellationToken = default)
        {
            // The name is checked before the ids, so an unnamed upload reports the name error even
            // when the ids are also zero.
            if (string.IsNullOrWhiteSpace(anexo.FileName))
            {
                return Result.Fail("Nome do arquivo é obrigatório");
            }

            var parametros = ValidarParametros(justificativaId, empresaId, numeroSerie);

            if (!parametros.Item1)
            {
                return Result.Fail(parametros.Item2);
            }

            var uri = new System.Uri(Urls.BaseUrl);
            // No fileName in the query here; the name travels in the multipart part instead.
            string relativePath = $"Justificativa/{justificativaId}/Anexo?empresaId={empresaId}&numeroSerie={numeroSerie}";

            // The file goes in a part named "anexo" with its original file name. The stream is
            // read when the request is sent and closed when the request is disposed.
            var content = new MultipartFormDataContent
            {
                { new StreamContent(anexo.OpenReadStream()), "anexo", anexo.FileName }
            };

            using var request = new HttpRequestMessage(HttpMethod.Post, uri + relativePath)
            {
                Content = content
            };
            request.Headers.Add("accept", "multipart/form-data");

            using var response = await _client.SendAsync(request, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<Result>(cancellationToken);

                return Result.Fail(result.Message);
            }

            // On success the server's own Result is returned unchanged, so its flag and message
            // decide what the caller sees.
            return await response.Content.ReadAsAsync<Result>(cancellationToken);
        }

        public async Task<Result> ApagarArquivoAsync(long justificativaId, long empresaId, int numeroSerie, string fileName, CancellationToken cancellationToken = default)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return Result.Fail("Nome do arquivo é obrigatório");
            }

            var parametros = ValidarParametros(justificativaId, empresaId, numeroSerie);

            if (!parametros.Item1)
            {
                return Result.Fail(parametros.Item2);
            }

            var uri = new System.Uri(Urls.BaseUrl);
            string relativePath = $"Justificativa/{justificativaId}/Anexo?empresaId={empresaId}&numeroSerie={numeroSerie}&fileName={System.Uri.EscapeDataString(fileName)}";

            using var response = await _client.DeleteAsync(uri + relativePath, cancellationToken);

            if (!response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsAsync<Result>();

                return Result.Fail(result.Message);
            }

            await response.Content.ReadAsAsync<IEnumerable<AnexoViewModel>>();

            // The success message is built locally from the given file name rather than read from
            // the response.
            return new Result(true, message: $"Anexo {fileName} excluido com sucesso!");
        }

        /// <summary>
        /// Checks the three ids in order and returns the message for the first one that is zero;
        /// only zero fails, so negative values pass. Example: (0, 0, 7) returns the justificativa
        /// message. Item2 is null when all pass.
        /// </summary>
        private static (bool, string?) ValidarParametros(long justificativaId, long empresaId, int numeroSerie)
        {
            if (justificativaId == 0)
            {
                return (false, "Justificativa Id é obrigatório");
            }

            if (empresaId == 0)
            {
                return (false, "Empresa Id é obrigatório");
            }

            if (numeroSerie == 0)
            {
                return (false, "Número de série é obrigatório");
            }

            return (true, null);
        }
    }
}
