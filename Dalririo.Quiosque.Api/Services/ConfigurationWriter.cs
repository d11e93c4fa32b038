/*
 * Saves settings changed at run time into the JSON file that Program adds as the last
 * configuration source. WriteAsync reads the file, replaces one top-level section per dictionary
 * key, writes the file back indented and then forces a reload. A static semaphore lets only one
 * read-modify-write run at a time within the process.
 */
using Dalririo.Quiosque.Domain.Interfaces;
using Microsoft.Extensions.Configuration;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Services
{
    /// <summary>
    /// Writes each value as a section of the JSON settings file the configuration reads, keeping
    /// the other sections, then reloads the configuration so the next request sees it.
    /// </summary>
    public class ConfigurationWriter : IConfigurationWriter
    {
        private static readonly SemaphoreSlim _semaforo = new(1, 1);
        private readonly IConfigurationRoot _configuration;

        public ConfigurationWriter(IConfiguration configuration)
        {
            _configuration = (IConfigurationRoot)configuration;
        }

        public static string Caminho(IConfiguration configuration) => Path.GetFullPath(configuration["ArquivoConfiguracao"] ?? "configuracao.json");

        public async Task WriteAsync(Dictionary<string, object> values, CancellationToken cancellationToken = default)
        {
            var caminho = Caminho(_configuration);

            await _semaforo.WaitAsync(cancellationToken);
            try
            {
                // A missing file starts as an empty object. Each key replaces its whole section:
                // for example, writing Email over a file holding Email and BancoDados keeps
                // BancoDados and replaces all of Email.
                var secoes = File.Exists(caminho) ? JsonNode.Parse(await File.ReadAllTextAsync(caminho, cancellationToken)) : new JsonObject();

                foreach (var (chave, valor) in values)
                {
                    secoes[chave] = JsonSerializer.SerializeToNode(valor, valor.GetType());
                }

                await File.WriteAllTextAsync(caminho, secoes.ToJsonString(new JsonSerializerOptions { WriteIndented = true }), cancellationToken);
            }
            finally
            {
                _semaforo.Release();
            }

            // Reload rereads every configuration source, not just this file, and runs after the
            // lock is released.
            _configuration.Reload();
        }
    }
}
