/*
 * Manages the attachments of a solicitação under Solicitacao/{solicitacaoId}/Anexo: upload,
 * delete, list and download, each dispatched as a MediatR command. The GET serves as both list and
 * download, depending on whether a non-blank fileName query value is given. For downloads, the
 * IntegracaoOptions read at construction decide how the handler's tuple is served. It is sent
 * either as in-memory bytes or as a file on the server's disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Options;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Options;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("Solicitacao/{solicitacaoId}/Anexo")]
    [Authorize(Roles = WpeRoles.User)]
    public class SolicitacaoAnexoController : ControllerBase
    {
        private readonly ISender _sender;
        private readonly IntegracaoOptions _integracaoOptions;

        public SolicitacaoAnexoController(ISender sender, IOptionsSnapshot<IntegracaoOptions> integracaoOptions)
        {
            _sender = sender;
            // IOptionsSnapshot computes its value once per request scope, so taking .Value here
            // fixes the integration settings for this request.
            _integracaoOptions = integracaoOptions.Value;
        }

        [HttpPost]
        [ProducesResponseType(200)]
        public async Task<IActionResult> AdicionarAnexoAsync(
            [FromRoute] long solicitacaoId,
            IFormFile anexo)
        {
            using Stream stream = anexo?.OpenReadStream();

            // The stream opened above is disposed when the action returns, so the handler must
            // finish reading it within Send. When no file is posted, anexo is null and the command
            // receives a null stream and a null name.
            var command = new AdicionarAnexoSolicitacaoCommand(solicitacaoId, stream, anexo?.FileName, anexo);

            await _sender.Send(command);

            return Ok();
        }

        [HttpDelete]
        [ProducesResponseType(200)]
        public async Task<IActionResult> ApagarAnexoAsync([FromRoute] long solicitacaoId,
            [FromQuery] string fileName = null)
        {
            // fileName is null when the query omits it; what a null name means for deletion is
            // left to the handler.
            var command = new ApagarAnexoSolicitacaoCommand(solicitacaoId, fileName);

            await _sender.Send(command);

            return Ok();
        }

        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<AnexoViewModel>), 200)]
        public async Task<IActionResult> BuscarAnexosAsync([FromRoute] long solicitacaoId,[FromQuery] string fileName = null)
        {
            // A blank or whitespace-only fileName counts as absent, so ?fileName= returns the list
            // instead of attempting a download.
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                var baixarCommand = new BaixarAnexoSolicitacaoCommand(solicitacaoId, fileName);

                (byte[] arquivo, string caminhoArquivo) = await _sender.Send(baixarCommand);

                // In cloud mode the handler's arquivo is the content and its caminhoArquivo is
                // passed as the content type, with the requested name used for the download.
                if (_integracaoOptions.DalririoCloud)
                {
                    return File(arquivo, caminhoArquivo, fileName);
                }

                // Otherwise caminhoArquivo is treated as a path on disk and the content type is
                // guessed from its extension.
                var provider = new FileExtensionContentTypeProvider();

                // TryGetContentType maps by extension only; for example, a path ending in .pdf
                // gives application/pdf, while an unknown or missing extension falls back to the
                // generic binary type below.
                if (!provider.TryGetContentType(caminhoArquivo, out string contentType))
                {
                    contentType = "application/octet-stream";
                }
                
                // PhysicalFile needs an absolute path and reads the file from disk while writing
                // the response. This overload sets no download name, unlike the cloud branch.
                return PhysicalFile(caminhoArquivo, contentType);
            }
            
            // This listing path is reached only when no usable fileName was supplied.
            var command = new BuscarAnexosSolicitacaoCommand(solicitacaoId);

            var response = await _sender.Send(command);

            return Ok(response);
        }
    }
}
