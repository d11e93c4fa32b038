/*
 * Adds, deletes, lists and downloads attachments of a request, choosing at each call between cloud
 * storage and local storage by IntegracaoOptions.DalririoCloud. Each handler forwards to the
 * matching pair of IAnexoService methods, always passing the fixed TipoAnexo and the
 * SolicitacaoId. The two storage modes read different request fields and return differently shaped
 * results, so the request must be filled for the active mode. Deletion turns a NotFoundException
 * from the service into one with an attachment-specific message.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Options;
using System.IO;
using Dalririo.Quiosque.Domain.Interfaces.Services;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class SolicitacaoAnexoHandler : IRequestHandler<AdicionarAnexoSolicitacaoCommand, Unit>,
                                           IRequestHandler<ApagarAnexoSolicitacaoCommand, Unit>,
                                           IRequestHandler<BuscarAnexosSolicitacaoCommand, IEnumerable<AnexoViewModel>>,
                                           IRequestHandler<BaixarAnexoSolicitacaoCommand, (byte[] arquivo, string caminhoArquivo)>
    {
        /// <summary>
        /// Passed as the first argument to every IAnexoService call, so all attachments here belong
        /// to the same attachment type.
        /// </summary>
        private const string TipoAnexo = "Solicitacoes";
        private readonly IAnexoService _anexoService;
        private readonly IntegracaoOptions _integracaoOptions;

        public SolicitacaoAnexoHandler(IAnexoService anexoService, IOptionsSnapshot<IntegracaoOptions> integracaoOptions)
        {
            _anexoService = anexoService;
            _integracaoOptions = integracaoOptions.Value;
        }

        /// <summary>
        /// Cloud mode reads FormFile; local mode reads FileName and Stream instead, so those fields
        /// must be filled for the active mode.
        /// </summary>
        public async Task<Unit> Handle(AdicionarAnexoSolicitacaoCommand request, CancellationToken cancellationToken)
        {
            if (_integracaoOptions.DalririoCloud)
            {
                await _anexoService.SalvarArquivoCloudAsync(TipoAnexo, request.SolicitacaoId, request.FormFile, cancellationToken);
            }
            else
            {
                await _anexoService.SalvarArquivoAsync(TipoAnexo, request.SolicitacaoId, request.FileName, request.Stream, cancellationToken);
            }

            return Unit.Value;
        }

        /// <summary>
        /// In cloud mode one named file is always deleted; in local mode a blank or null FileName
        /// deletes every attachment of the request, and any other name deletes just that file.
        /// </summary>
        public async Task<Unit> Handle(ApagarAnexoSolicitacaoCommand request, CancellationToken cancellationToken)
        {
            try
            {
                if (_integracaoOptions.DalririoCloud)
                {
                    await _anexoService.ApagarArquivoCloudAsync(TipoAnexo, request.SolicitacaoId, request.FileName, cancellationToken);
                }
                else if (!string.IsNullOrWhiteSpace(request.FileName))
                {
                    await _anexoService.ApagarArquivoAsync(TipoAnexo, request.SolicitacaoId, request.FileName, cancellationToken);
                }
                else
                {
                    await _anexoService.ApagarTodosArquivosAsync(TipoAnexo, request.SolicitacaoId, cancellationToken);
                }                
            }
            catch (NotFoundException ex)
            {
                // Only NotFoundException is rewrapped; the service's exception stays as the inner
                // exception and other exceptions pass through unchanged.
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.SolicitacaoAnexo), ex);
            }

            return Unit.Value;
        }

        /// <summary>
        /// Returns the service task directly; the mode only selects which listing is used.
        /// </summary>
        public Task<IEnumerable<AnexoViewModel>> Handle(BuscarAnexosSolicitacaoCommand request, CancellationToken cancellationToken)
        {
            if (_integracaoOptions.DalririoCloud)
            {
                return _anexoService.ListarArquivosCloudAsync(TipoAnexo, request.SolicitacaoId, cancellationToken);
            }
            else
            {
                return _anexoService.ListarArquivosAsync(TipoAnexo, request.SolicitacaoId, cancellationToken);
            }
        }

        /// <summary>
        /// Cloud mode returns the file bytes with the content type in the second slot; local mode
        /// returns null bytes and the file path in that slot, so callers must tell the two shapes
        /// apart.
        /// </summary>
        public async Task<(byte[] arquivo, string caminhoArquivo)> Handle(BaixarAnexoSolicitacaoCommand request, CancellationToken cancellationToken)
        {
            if (_integracaoOptions.DalririoCloud)
            {
                AnexoDownloadViewModel anexo = await _anexoService.BuscarCaminhoArquivoCloudAsync(TipoAnexo, request.SolicitacaoId, request.FileName, cancellationToken);
                return (anexo.File, anexo?.ContentType);
            }
            else
            {
                string caminhoArquivo = await _anexoService.BuscarCaminhoArquivoAsync(TipoAnexo, request.SolicitacaoId, request.FileName, cancellationToken);
                return (null, caminhoArquivo);
            }
        }
    }
}
