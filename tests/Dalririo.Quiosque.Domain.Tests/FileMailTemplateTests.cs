/*
 * Writes a template to a temporary file, builds it from a dictionary, and checks the result. Known
 * keys are replaced by their values, and an unknown key keeps its name without the || delimiters.
 * The file is deleted in a finally block.
 */
using SolvaLio.CrossCutting.MailTemplate;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Montagem do corpo do e-mail a partir do arquivo de modelo.
    /// </summary>
    public class FileMailTemplateTests
    {
        [Fact]
        public async Task BuildAsync_TrocaChavesConhecidas_EMantemODemaisSemSeparadores()
        {
            var caminho = Path.GetTempFileName();
            try
            {
                // "||Outro||" has no dictionary entry, so it should become plain "Outro".
                await File.WriteAllTextAsync(caminho, "Olá ||Nome||, código ||Codigo||. ||Outro||!");
                var dados = new Dictionary<string, string> { ["Nome"] = "Ana", ["Codigo"] = "1234" };

                var corpo = await new FileMailTemplate(caminho).BuildAsync(dados);

                Assert.Equal("Olá Ana, código 1234. Outro!", corpo);
            }
            finally
            {
                File.Delete(caminho);
            }
        }
    }
}
