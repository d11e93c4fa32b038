/*
 * Hosts the API in-process and also serves as its logger provider, so every message the host logs
 * lands in one concurrent queue that tests read through Logs. The constructor removes this
 * process's configuration file and points the ArquivoConfiguracao environment variable at it
 * before the host is first built, so each run starts with no saved configuration. ClienteAsync and
 * AdminAsync each post credentials to a login route on a fresh client and attach the returned
 * "data" string as a bearer token. ApiCollection makes xUnit create one factory for all classes
 * marked with its name, and it runs them without parallelism between them.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// The API as the program joins it, over the MariaDB that scripts/banco.sh loads, in
    /// Development (e-mails are logged by EmailServiceStub and captured here).
    /// </summary>
    public class QuiosqueFactory : WebApplicationFactory<Program>, ILoggerProvider
    {
        public const string Cpf = "12345678909";
        public const string Senha = "senha123";

        /// <summary>
        /// The process id in the file name keeps separate test processes from sharing one file.
        /// </summary>
        public static readonly string ArquivoConfiguracao = Path.Combine(Path.GetTempPath(), $"quiosque-testes-{Environment.ProcessId}.json");

        private readonly ConcurrentQueue<string> _logs = new();

        public QuiosqueFactory()
        {
            // This has to happen before CreateClient first builds the host. Deleting a file that
            // isn't there doesn't throw.
            File.Delete(ArquivoConfiguracao);
            Environment.SetEnvironmentVariable("ArquivoConfiguracao", ArquivoConfiguracao);
        }

        protected override void ConfigureWebHost(IWebHostBuilder builder)
        {
            // Content files are resolved from the test binaries' folder instead of the project
            // folder.
            builder.UseContentRoot(AppContext.BaseDirectory);
            // For this provider, categories starting with "Dalririo" are kept from Debug level up,
            // so the e-mail links and integration messages reach the queue.
            builder.ConfigureLogging(logging => logging
                .AddProvider(this)
                .AddFilter<QuiosqueFactory>("Dalririo", LogLevel.Debug));
        }

        /// <summary>
        /// Returns a snapshot, so enumerating it isn't disturbed by messages logged in the
        /// meantime.
        /// </summary>
        public string[] Logs => _logs.ToArray();

        /// <summary>
        /// The code in the last e-mail link that the stub logged, as in ".../nova-senha/{code}".
        /// </summary>
        public string UltimoCodigoEnviado() => Regex.Match(Logs.Last(l => l.Contains("/#/conta/")), @"/#/conta/[\w-]+/(\w+)").Groups[1].Value;

        /// <summary>
        /// Every call builds a new client and logs in again, so no token is reused between clients.
        /// </summary>
        public async Task<HttpClient> ClienteAsync(string cpf = Cpf, string senha = Senha)
        {
            var cliente = CreateClient();
            var resposta = await cliente.PostAsJsonAsync("/Conta/Login", new { cpf, senha });
            return Autenticar(cliente, await resposta.Content.ReadFromJsonAsync<JsonElement>());
        }

        public async Task<HttpClient> AdminAsync()
        {
            var cliente = CreateClient();
            var resposta = await cliente.PostAsJsonAsync("/Configuracao/Login", new { usuario = "admin", senha = "admin21" });
            return Autenticar(cliente, await resposta.Content.ReadFromJsonAsync<JsonElement>());
        }

        /// <summary>
        /// GetProperty throws if the login response has no "data" property.
        /// </summary>
        private static HttpClient Autenticar(HttpClient cliente, JsonElement resultado)
        {
            cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", resultado.GetProperty("data").GetString());
            return cliente;
        }

        /// <summary>
        /// Every category gets its own logger, but all of them write to the same queue.
        /// </summary>
        ILogger ILoggerProvider.CreateLogger(string categoryName) => new Captura(_logs);

        private sealed class Captura : ILogger
        {
            private readonly ConcurrentQueue<string> _logs;

            public Captura(ConcurrentQueue<string> logs) => _logs = logs;

            /// <summary>
            /// Scopes aren't supported; their state is dropped.
            /// </summary>
            public IDisposable BeginScope<TState>(TState state) => null;

            /// <summary>
            /// Every level is accepted here, so filtering rests on the rules set in
            /// ConfigureWebHost.
            /// </summary>
            public bool IsEnabled(LogLevel logLevel) => true;

            /// <summary>
            /// Only the formatted text is stored; level, category and the exception object are
            /// lost.
            /// </summary>
            public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter) => _logs.Enqueue(formatter(state, exception));
        }
    }

    /// <summary>
    /// Classes whose Collection attribute uses this name share the single QuiosqueFactory.
    /// </summary>
    [CollectionDefinition(Nome)]
    public class ApiCollection : ICollectionFixture<QuiosqueFactory>
    {
        public const string Nome = "Api";
    }
}
