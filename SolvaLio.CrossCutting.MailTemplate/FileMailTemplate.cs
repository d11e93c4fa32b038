using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace SolvaLio.CrossCutting.MailTemplate
{
    /// <summary>
    /// Representation of file mail template
    /// </summary>
    public class FileMailTemplate : IMailTemplate
    {
        #region Constructor
        /// <summary>
        /// Constructor class.
        /// </summary>
        public FileMailTemplate(string templatePath)
        {
            TemplatePath = templatePath;
        }

        /// <summary>
        /// Path of the template file.
        /// </summary>
        public string TemplatePath { get; }

        /// <summary>
        /// Generate a content from mail template file
        /// Separator default char in file ||
        /// </summary>
        /// <param name="templateData">List of data properties per replace into mail content body</param>
        /// <param name="cancellationToken">Cancellatio token</param>
        /// <returns>String with parsed data</returns>
        public async Task<string> BuildAsync(Dictionary<string, string> templateData, CancellationToken cancellationToken = default)
        {
            // Cancellation is only checked here; the file read itself is not given the token.
            cancellationToken.ThrowIfCancellationRequested();
            using var fileStream = OpenStream();
            using var streamReader = new StreamReader(fileStream);

            // Every piece between separators is looked up as a whole key, so "Hi ||Name||!" with
            // Name=Bo becomes "Hi Bo!". Keys are matched case-sensitively by the default comparer.
            // Empty pieces, such as those from "||||", are dropped.
            var pieces = (await streamReader.ReadToEndAsync()).Split(GetSeparatorChar(), StringSplitOptions.RemoveEmptyEntries)
                .Select(s => templateData.TryGetValue(s, out var value) ? value : s);

            // A piece with no matching key is kept as it stands, but the separators are never put
            // back.
            return string.Concat(pieces);
        }

        /// <summary>
        /// Get the template separator char
        /// </summary>
        protected virtual string[] GetSeparatorChar()
        {
            return new[] { "||" };
        }

        /// <summary>
        /// Open the content file as Stream
        /// </summary>
        /// <returns>Stream from template file</returns>
        protected virtual Stream OpenStream()
        {
            return new FileStream(TemplatePath, FileMode.Open, FileAccess.Read);
        }

        #endregion
    }
}
