/*
 * Stores, deletes, lists and locates attachment files for requests and justifications, either in a
 * local folder tree under a configured root or through remote client services. Local methods get
 * their folder from BuscarCaminhoPasta and their file path from CombinarCaminhoArquivo, which
 * rejects names that resolve outside that folder. Cloud methods first take a serial number from
 * the configured installation location and then call the justification client when the type equals
 * TipoJustificativaAnexo, or the request client for any other type. The current user's company id
 * is used in every local path and every cloud call.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Extensions;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Resources;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Services
{
    internal sealed class AnexoService : IAnexoService
    {
        private readonly IUsuarioService _usuarioService;
        private readonly ILogger<AnexoService> _logger;
        private readonly AnexoOptions _anexoOptions;
        private readonly IntegracaoOptions _integracaoOptions;

        /// <summary>
        /// The injected HttpClient is handed to a newly created client service on each cloud call.
        /// </summary>
        private readonly HttpClient _httpClient;

        /// <summary>
        /// Locally the type string is used as a folder name as it stands; in cloud calls only an
        /// exact match with TipoJustificativaAnexo selects the justification client, and every
        /// other value, including TipoSolicitacaoAnexo, goes to the request client.
        /// </summary>
        public const string TipoJustificativaAnexo = "Justificativas";
        public const string TipoSolicitacaoAnexo = "Solicitacoes";

        public AnexoService(
            IUsuarioService usuarioService,
            IOptionsSnapshot<AnexoOptions> anexoOptions,
            ILogger<AnexoService> logger,
            HttpClient httpClient,
            IOptionsSnapshot<IntegracaoOptions> integracaoOptions)
        {
            _usuarioService = usuarioService;
            _logger = logger;
            // Both option snapshots are read once here, so each instance keeps the values it had
            // when it was constructed.
            _anexoOptions = anexoOptions.Value;
            _httpClient = httpClient;
            _integracaoOptions = integracaoOptions.Value;
        }

        public async Task SalvarArquivoAsync(string tipoAnexo, long id, string fileName, Stream stream, CancellationToken cancellationToken = default)
        {
            var caminho = BuscarCaminhoPasta(tipoAnexo, id);
            
            //Verificando se o diretório existe
            if (!Directory.Exists(caminho))
            {
                // CreateDirectory also creates any missing parent levels, so the first upload for
                // a company builds the whole root/company/Anexos/type/id chain.
                Directory.CreateDirectory(caminho);
            }

            // File.Create overwrites an existing file with the same name. The stream is copied
            // from its current position, so a caller that has already read it must rewind it
            // first.
            using var arquivo = File.Create(CombinarCaminhoArquivo(caminho, fileName));
            await stream.CopyToAsync(arquivo, cancellationToken);
        }
        public async Task SalvarArquivoCloudAsync(string tipoAnexo, long id, IFormFile formFile, CancellationToken cancellationToken = default)
        {
            // If the installation location contains no digits, the match is empty, TryParse fails
            // and the upload is refused. A digit run too large for an int is refused the same way.
            if (!int.TryParse(BuscarNumeroSerieCloud(), out var serieCloud))
                throw new Exception("Número de série inválido! Devido a esta exceção, não será possível efetuar o upload do arquivo.");

            if (tipoAnexo == TipoJustificativaAnexo)
            {
                var service = new IO.Client.Services.JustificativaAnexoService(_httpClient);
                await service.EnviarArquivoAsync(id, _usuarioService.EmpresaId, serieCloud, formFile, cancellationToken);
            }
            else
            {
                var service = new IO.Client.Services.SolicitacaoAnexoService(_httpClient);
                await service.EnviarArquivoAsync(id, _usuarioService.EmpresaId, serieCloud, formFile, cancellationToken);
            }
        }

        private string BuscarNumeroSerieCloud()
        {
            // Only the first run of digits is taken: "AB12C34" yields "12", and a null location is
            // treated as empty.
            return new Regex(@"\d+").Match(_integracaoOptions.LocalInstalacao ?? string.Empty).Value;
        }

        public Task ApagarArquivoAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default)
        {
            var caminho = BuscarCaminhoPasta(tipoAnexo, id);

            // A missing folder and a missing file raise NotFoundException with different messages,
            // built from Strings.Diretorio and Strings.Arquivo.
            if (!Directory.Exists(caminho))
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Diretorio));

            var caminhoArquivo = CombinarCaminhoArquivo(caminho, fileName);

            if (!File.Exists(caminhoArquivo))
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Arquivo));

            // Cancellation is checked only once, just before the delete; the delete itself runs
            // synchronously.
            cancellationToken.ThrowIfCancellationRequested();
            File.Delete(caminhoArquivo);
            
            return Task.CompletedTask;
        }

        public async Task ApagarArquivoCloudAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default)
        {
            if (!int.TryParse(BuscarNumeroSerieCloud(), out var serieCloud))
                throw new Exception("Número de série inválido! Devido a esta exceção, não será possível excluir o arquivo.");

            if (tipoAnexo == TipoJustificativaAnexo)
            {
                var service = new IO.Client.Services.JustificativaAnexoService(_httpClient);
                await service.ApagarArquivoAsync(id, _usuarioService.EmpresaId, serieCloud, fileName, cancellationToken);
            }
            else
            {
                var service = new IO.Client.Services.SolicitacaoAnexoService(_httpClient);
                await service.ApagarArquivoAsync(id, _usuarioService.EmpresaId, serieCloud, fileName, cancellationToken);
            }
        }

        public Task ApagarTodosArquivosAsync(string tipoAnexo, long id, CancellationToken cancellationToken = default)
        {
            var caminho = BuscarCaminhoPasta(tipoAnexo, id);

            if (!Directory.Exists(caminho))
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Diretorio));

            cancellationToken.ThrowIfCancellationRequested();
            // The recursive delete removes the folder for this id together with every file and
            // subfolder in it.
            Directory.Delete(caminho, true);
            
            return Task.CompletedTask;
        }

        public Task<IEnumerable<AnexoViewModel>> ListarArquivosAsync(string tipoAnexo, long id, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            var caminho = BuscarCaminhoPasta(tipoAnexo, id);
            // A folder that does not exist means there are no attachments yet, so an empty list is
            // returned rather than an error.
            if (!Directory.Exists(caminho))
                return Task.FromResult(Enumerable.Empty<AnexoViewModel>());

            // GetFiles returns full paths of top-level files only, and GetFileName reduces them to
            // bare names. Select is lazy, so each FileInfo is created when the caller enumerates,
            // not when this method returns.
            var resultado = Directory.GetFiles(caminho)
                .Select(fileName => new AnexoViewModel(Path.GetFileName(fileName), new FileInfo(fileName).AsReadable()));

            return Task.FromResult(resultado);
        }

        public async Task<IEnumerable<AnexoViewModel>> ListarArquivosCloudAsync(string tipoAnexo, long id, CancellationToken cancellationToken = default)
        {
            if (!int.TryParse(BuscarNumeroSerieCloud(), out var serieCloud))
                throw new Exception("Número de série inválido! Devido a esta exceção, não será possível listar os arquivos.");

            if (tipoAnexo == TipoJustificativaAnexo)
            {
                var service = new IO.Client.Services.JustificativaAnexoService(_httpClient);
                var result = await service.ListarArquivosAsync(id, _usuarioService.EmpresaId, serieCloud, string.Empty, cancellationToken);

                // Only the name and size of each remote attachment are carried into the view
                // model.
                return result.Data.Select(anexo => new AnexoViewModel(anexo.FileName, anexo.Size));
            }
            else
            {
                var service = new IO.Client.Services.SolicitacaoAnexoService(_httpClient);
                var result = await service.ListarArquivosAsync(id, _usuarioService.EmpresaId, serieCloud, string.Empty, cancellationToken);

                return result.Data.Select(anexo => new AnexoViewModel(anexo.FileName, anexo.Size));
            }
        }

        public async Task<AnexoDownloadViewModel> BuscarCaminhoArquivoCloudAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default)
        {
            if (!int.TryParse(BuscarNumeroSerieCloud(), out var serieCloud))
                throw new Exception("Número de série inválido! Devido a esta exceção, não será possível baixar o arquivos.");

            IO.Client.Result<IO.Client.DTO.AnexoDownloadViewModel> anexo;

            if (tipoAnexo == TipoJustificativaAnexo)
            {
                var service = new IO.Client.Services.JustificativaAnexoService(_httpClient);
                anexo = await service.BuscarArquivoAsync(id, _usuarioService.EmpresaId, serieCloud, fileName, cancellationToken);
            }
            else
            {
                var service = new IO.Client.Services.SolicitacaoAnexoService(_httpClient);
                anexo = await service.BuscarArquivoAsync(id, _usuarioService.EmpresaId, serieCloud, fileName, cancellationToken);
            }

            // A null result from either client becomes NotFoundException; for both types the
            // message uses Strings.JustificativaAnexo.
            if(anexo == null)
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.JustificativaAnexo));

            return new AnexoDownloadViewModel(anexo.Data.File, anexo.Data.Size, anexo.Data.ContentType);
        }

        /// <summary>
        /// Unlike the cloud version, this returns only the local path and leaves reading the file
        /// to the caller. A missing folder also makes File.Exists false.
        /// </summary>
        public Task<string> BuscarCaminhoArquivoAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var caminhoArquivo = CombinarCaminhoArquivo(BuscarCaminhoPasta(tipoAnexo, id), fileName);
            
            if(!File.Exists(caminhoArquivo))
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.JustificativaAnexo));
            
            return Task.FromResult(caminhoArquivo);
        }

        private static string CombinarCaminhoArquivo(string caminho, string fileName)
        {
            // The folder is made absolute and stripped of trailing separators so that it can be
            // compared with GetDirectoryName of the full file path. For example, with folder
            // /r/00007/Anexos/Solicitacoes/15, "a.pdf" passes, while "../16/a.pdf" resolves into
            // folder 16 and "x/a.pdf" resolves one level deeper, so both throw NotFoundException.
            // A null name resolves to the folder itself, whose parent does not match, so it is
            // rejected too. The comparison is ordinal and therefore case-sensitive.
            var pasta = Path.GetFullPath(caminho).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var caminhoCompleto = Path.GetFullPath(Path.Combine(caminho, fileName ?? string.Empty));

            if (!string.Equals(Path.GetDirectoryName(caminhoCompleto), pasta, StringComparison.Ordinal))
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Arquivo));

            // The path returned is the plain combination, not the normalized full path, so it
            // stays relative if the configured root is relative.
            return Path.Combine(caminho, fileName);
        }

        private string BuscarCaminhoPasta(string tipoAnexo, long id)
        {
            var empId = _usuarioService.EmpresaId;
            var raizCaminho = _anexoOptions.Caminho;

            //Montando o caminho da pasta principal da empresa
            var caminho = Path.Combine(raizCaminho, empId.ToString().PadLeft(5, '0'), "Anexos", tipoAnexo, id.ToString());

            // The path is logged on every call, including calls that only list or check files.
            _logger.LogInformation("Caminho do anexo: {caminho}", caminho);

            return caminho;
        }
    }
}
