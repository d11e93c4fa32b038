using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SolvaLio.CrossCutting.MailTemplate
{
    /// <summary>
    /// Representation of mail template functionality.
    /// </summary>
    public interface IMailTemplate
    {
        #region Methods

        /// <summary>
        /// Generate template content
        /// </summary>
        /// <param name="templateData">Template data to generate body content files</param>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Created content out of the template file</returns>
        Task<string> BuildAsync(Dictionary<string, string> templateData, CancellationToken cancellationToken = default);

        #endregion 
    }
}
