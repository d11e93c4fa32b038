/*
 * Stores, lists, downloads and deletes attachments that belong to one justificativa. Every call
 * goes through the attachment service with the fixed category "Justificativas". The
 * IntegracaoOptions.DalririoCloud flag decides in each method whether the cloud methods or the
 * local file methods of that service are used, so both stores take the same requests.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Resources;
using MediatR;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class AnexoJustificativaHandler : IRequestHandler<AdicionarAnexoJustificativaCommand, Unit>,
                                             IRequestHandler<ApagarAnexoJustificativaCommand, Unit>,
                                             IRequestHandler<BuscarAnexosJustificativaCommand, IEnumerable<AnexoViewModel>>,
                                             IRequestHandler<BaixarAnexoJustificativaCommand, (byte[] File, string Path)>
    {
        /// <summary>
        /// Passed as the category argument to every attachment service call, so it keeps these
        /// files apart from other attachment kinds.
        /// </summary>
        public const string TipoAnexo = "Justificativas";

        private readonly IAnexoService _anexoService;
        /// <summary>
        /// Taken from the options snapshot at construction. Its DalririoCloud flag picks the
        /// storage path for every request.
        /// </summary>
        private readonly IntegracaoOptions _integracaoOptions;

        public AnexoJustificativaHandler(IAnexoService anexoService, IOptionsSnapshot<IntegracaoOptions> integracaoOptions)
        {
            _anexoService = anexoService;
            _integracaoOptions = integracaoOptions.Value;
        }

        public async Task<Unit> Handle(AdicionarAnexoJustificativaCommand request, CancellationToken cancellationToken)
        {
            // The cloud path takes the uploaded FormFile as is. The local path needs the file name
            // and stream from the request.
            if (_integracaoOptions.DalririoCloud)
            {
                await _anexoService.SalvarArquivoCloudAsync(TipoAnexo, request.JustificativaId, request.FormFile, cancellationToken);
            }
            else
            {
                await _anexoService.SalvarArquivoAsync(TipoAnexo, request.JustificativaId, request.FileName, request.Stream, cancellationToken);
            }

            return Unit.Value;
        }

        public async Task<Unit> Handle(ApagarAnexoJustificativaCommand request, CancellationToken cancellationToken)
        {
            try
            {
                // With the cloud flag set, the cloud delete is always called, even when FileName
                // is blank. The blank-name rule below applies only to local storage.
                if (_integracaoOptions.DalririoCloud)
                {
                    await _anexoService.ApagarArquivoCloudAsync(TipoAnexo, request.JustificativaId, request.FileName, cancellationToken);
                }
                else if (!string.IsNullOrWhiteSpace(request.FileName))
                {
                    await _anexoService.ApagarArquivoAsync(TipoAnexo, request.JustificativaId, request.FileName, cancellationToken);
                }
                else
                {
                    await _anexoService.ApagarTodosArquivosAsync(TipoAnexo, request.JustificativaId, cancellationToken);
                }
            }
            catch (NotFoundException ex)
            {
                // A not-found error from any branch is rethrown with an attachment-specific
                // message, and the original is kept as the inner exception.
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.JustificativaAnexo), ex);
            }

            return Unit.Value;
        }

        /// <summary>
        /// Returns the service task directly without awaiting it, so exceptions surface when the
        /// caller awaits.
        /// </summary>
        public Task<IEnumerable<AnexoViewModel>> Handle(BuscarAnexosJustificativaCommand request, CancellationToken cancellationToken)
        {
            if (_integracaoOptions.DalririoCloud)
            {
                return _anexoService.ListarArquivosCloudAsync(TipoAnexo, request.JustificativaId, cancellationToken);
            }
            else
            {
                return _anexoService.ListarArquivosAsync(TipoAnexo, request.JustificativaId, cancellationToken);
            }
        }

        public async Task<(byte[] File, string Path)> Handle(BaixarAnexoJustificativaCommand request, CancellationToken cancellationToken)
        {
            if (_integracaoOptions.DalririoCloud)
            {
                var info = await _anexoService.BuscarCaminhoArquivoCloudAsync(TipoAnexo, request.JustificativaId, request.FileName, cancellationToken);
                return (info.File, info?.ContentType);
            }
            else
            {
                // Locally, File is always null and only the path is given, so the caller must read
                // the file from that path.
                var path = await _anexoService.BuscarCaminhoArquivoAsync(TipoAnexo, request.JustificativaId, request.FileName, cancellationToken);
                return (null, path);
            }
        }
    }
}
