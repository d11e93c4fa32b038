/*
 * Uploads, deletes, lists and downloads attachments of a justification given in the route. Each
 * action dispatches a MediatR command. The download branch of the GET action reads a per-request
 * integration setting to decide whether to stream bytes from the handler's result or serve a file
 * from a path on disk.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Options;
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.StaticFiles;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Controllers
{
    [ApiController]
    [Route("Justificativa/{justificativaId}/Anexo")]
    [Authorize(Roles = WpeRoles.User)]
    public class JustificativaAnexoController : ControllerBase
    {
        private readonly ISender _sender;
        /// <summary>
        /// Taken from IOptionsSnapshot, so it reflects the configuration as resolved for the
        /// current request.
        /// </summary>
        private readonly IntegracaoOptions _integracaoOptions;

        public JustificativaAnexoController(ISender sender,
            IOptionsSnapshot<IntegracaoOptions> integracaoOptions)
        {
            _sender = sender;
            // Read once in the constructor; the controller is created per request, so each request
            // sees its own snapshot.
            _integracaoOptions = integracaoOptions.Value;
        }

        [HttpPost]
        [ProducesResponseType(200)]
        public async Task<IActionResult> AdicionarAnexo([FromRoute]long justificativaId,
            IFormFile anexo)
        {
            using Stream stream = anexo?.OpenReadStream();
            // When no file is posted, the stream and name are null and the command still goes out.
            // The stream is disposed at method exit, after Send has been awaited, so the handler
            // has to finish reading it before it returns.
            var command = new AdicionarAnexoJustificativaCommand(justificativaId, stream, anexo?.FileName, anexo);
            await _sender.Send(command);
            return Ok();
        }

        [HttpDelete]
        [ProducesResponseType(200)]
        public async Task<IActionResult> ApagarAnexo([FromRoute]long justificativaId,
            [FromQuery]string fileName = null)
        {
            // fileName is optional and passed as is, including null; what null means is left to
            // the handler.
            var command = new ApagarAnexoJustificativaCommand(justificativaId, fileName);
            await _sender.Send(command);
            return Ok();
        }

        [HttpGet]
        [Produces("application/json")]
        [ProducesResponseType(typeof(IEnumerable<AnexoViewModel>), 200)]
        public async Task<IActionResult> BuscarAnexos([FromRoute]long justificativaId
            , [FromQuery]string fileName = null)
        {
            // One GET serves two purposes: with a non-blank fileName it downloads that file,
            // otherwise it lists all attachments.
            if (!string.IsNullOrWhiteSpace(fileName))
            {
                var baixarCommand = new BaixarAnexoJustificativaCommand(justificativaId, fileName);
                var result = await _sender.Send(baixarCommand);

                // With the cloud flag set, the bytes in the result are returned directly under
                // fileName as the download name.
                if (_integracaoOptions.DalririoCloud)
                {
                    return File(result.dados,
                                result.caminhoCompleto,
                                fileName);
                }

                // On the disk path the content type is guessed from the path's extension. For
                // example, a path ending in .pdf gives application/pdf, and an unknown extension
                // falls back to generic binary.
                if (!new FileExtensionContentTypeProvider().TryGetContentType(result.caminhoCompleto, out var mimeType))
                {
                    mimeType = "application/octet-stream";
                }

                // PhysicalFile serves the file from caminhoCompleto and needs an absolute path.
                return PhysicalFile(result.caminhoCompleto, mimeType);
            }

            var buscarAnexosCommand = new BuscarAnexosJustificativaCommand(justificativaId);
            var response = await _sender.Send(buscarAnexosCommand);
            return Ok(response);
        }
    }
}
