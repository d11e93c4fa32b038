/*
 * Attachment file operations addressed by an attachment type string, an id and a file name. They
 * come as two parallel sets, local methods and Cloud variants. The sets are not symmetric, so
 * callers must pick the matching pair for each storage.
 */
using Dalririo.Quiosque.Domain.DTO;
using Microsoft.AspNetCore.Http;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Services
{
    public interface IAnexoService
    {
        Task ApagarArquivoAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default);
        Task ApagarArquivoCloudAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default);
        /// <summary>
        /// Deletes all files for an id; this operation has no Cloud counterpart.
        /// </summary>
        Task ApagarTodosArquivosAsync(string tipoAnexo, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Locally the result is a path string, while the Cloud variant returns an
        /// AnexoDownloadViewModel.
        /// </summary>
        Task<string> BuscarCaminhoArquivoAsync(string tipoAnexo, long id, string fileName, CancellationToken cancellationToken = default);
        Task<AnexoDownloadViewModel> BuscarCaminhoArquivoCloudAsync(string tipoAnexo,long id, string fileName, CancellationToken cancellationToken = default);
        Task<IEnumerable<AnexoViewModel>> ListarArquivosAsync(string tipoAnexo, long id, CancellationToken cancellationToken = default);
        Task<IEnumerable<AnexoViewModel>> ListarArquivosCloudAsync(string tipoAnexo, long id, CancellationToken cancellationToken = default);
        /// <summary>
        /// Local saving takes an explicit file name and a Stream; the Cloud variant takes an
        /// IFormFile instead.
        /// </summary>
        Task SalvarArquivoAsync(string tipoAnexo, long id, string fileName, Stream stream, CancellationToken cancellationToken = default);
        Task SalvarArquivoCloudAsync(string tipoAnexo, long id, IFormFile formFile, CancellationToken cancellationToken = default);
    }
}
