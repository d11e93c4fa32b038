/*
 * Runs the native marking integration: it checks the required Integracao and BancoDados settings,
 * points the process DLL search path at the installation folder, optionally prepares a dated log
 * file path, then calls the APOINREP export with pipe-delimited argument strings. The run is
 * guarded by a per-instance lock and the DLL directory is reset afterwards. Failures after the
 * settings checks are logged and reported as a false result instead of an exception.
 */
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Runtime.ExceptionServices;

namespace Dalririo.Quiosque.Domain.Services
{
    internal sealed class IntegracaoService : IIntegracaoService
    {
        private readonly ILogger<IntegracaoService> _logger;
        private readonly IntegracaoOptions _integracaoOptions;
        private readonly BancoDadosOptions _bancoDadosOptions;
        /// <summary>
        /// Serializes IntegrarMarcacoes on this instance, since SetDllDirectory changes state for
        /// the whole process.
        /// </summary>
        private readonly Object _lockObj = new Object();

        public IntegracaoService(ILogger<IntegracaoService> logger, Microsoft.Extensions.Options.IOptionsSnapshot<IntegracaoOptions> integracaoOptions, Microsoft.Extensions.Options.IOptionsSnapshot<BancoDadosOptions> bancoDadosOptions)
        {
            _logger = logger;
            _integracaoOptions = integracaoOptions.Value;
            _bancoDadosOptions = bancoDadosOptions.Value;
        }

        public System.Threading.Tasks.Task<bool> IntegrarMarcacoes()
        {
            _logger.LogInformation("Integrando marcações");
            lock (_lockObj)
            {
                // These checks run before the try block, so a missing setting throws straight out
                // of the call instead of returning false, and the DLL directory is left untouched.
                var localInstalacao = _integracaoOptions.LocalInstalacao ?? throw new InvalidOperationException("Integração não configurada");
                var localGravacaoLog = _integracaoOptions.LocalGravacaoLog ?? throw new InvalidOperationException("Integração não configurada");
                var odbc = _bancoDadosOptions.Odbc ?? throw new InvalidOperationException("ODBC não configurado");
                var usuario = _bancoDadosOptions.Usuario ?? throw new InvalidOperationException("Usuário não configurado");
                var senha = _bancoDadosOptions.Senha ?? throw new InvalidOperationException("Senha não configurada");

                // Normalizes to a trailing backslash before the folder goes to SetDllDirectory and
                // into the native argument.
                if (!localInstalacao.EndsWith("\\"))
                {
                    localInstalacao += "\\";
                }

                try
                {
                    // Makes the loader search the installation folder when APOINREP is first
                    // resolved by the native call below.
                    NativeMethods.SetDllDirectory(localInstalacao);
                    _logger.LogInformation("Buscando DLL em " + localInstalacao);

                    bool gravarLog = _integracaoOptions.GravarLog;
                    if (gravarLog)
                    {
                        if (!Directory.Exists(localGravacaoLog))
                        {
                            Directory.CreateDirectory(localGravacaoLog);
                        }

                        if (!localGravacaoLog.EndsWith("\\"))
                        {
                            localGravacaoLog += "\\";
                        }

                        // Appends COLETA_QUIOSQUE, today's date as yyyyMMdd, .LOG and a
                        // space-pipe; the native call appends another space-pipe.
                        localGravacaoLog += string.Format("COLETA_QUIOSQUE{0:yyyyMMdd}.LOG |", DateTime.Now);
                        _logger.LogInformation($"Gravando log em {localGravacaoLog}");
                    }

                    int numeroCaracteres;
                    // A purely numeric Odbc selects the short form: Odbc 3 with folder C:\Ponto\
                    // gives C:\Ponto\|3|. Otherwise the string is folder, the literal 000000, the
                    // Odbc text, then user and password joined by a dot, all separated by pipes.
                    bool isNumerico = int.TryParse(odbc, out numeroCaracteres);

                    NativeMethods.IntegracaoMarcacoes(
                            isNumerico == false ? localInstalacao + "|000000|" + odbc + "|" + usuario + "." + senha : string.Format("{0}|{1}|", localInstalacao, numeroCaracteres),
                            (gravarLog ? "1" : "0") + "|",
                            localGravacaoLog + " |");
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Erro ao integrar marcações");
                    // Any exception from the setup or the native call becomes false; the finally
                    // block still runs.
                    return System.Threading.Tasks.Task.FromResult<bool>(false);
                }
                finally
                {
                    _logger.LogInformation("Revertendo caminho de DLL");
                    // Passing null to SetDllDirectory restores the default DLL search order,
                    // undoing the change made before the call.
                    NativeMethods.SetDllDirectory(null);
                }
                _logger.LogInformation("Fim da integração");
                return System.Threading.Tasks.Task.FromResult<bool>(true);
            }
        }

        private class NativeMethods
        {
            [DllImport("kernel32", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "SetDllDirectory")]
            public static extern bool SetDllDirectory(string lpPathName);

            /// <summary>
            /// Strings are marshalled as ANSI with the cdecl calling convention.
            /// </summary>
            [DllImport("APOINREP", SetLastError = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl, EntryPoint = "APOINREP")]
            [SecurityCritical]
            [HandleProcessCorruptedStateExceptions]
            public static extern void IntegracaoMarcacoes(
                 [MarshalAs(UnmanagedType.LPStr)]
                 string path,
                 [MarshalAs(UnmanagedType.LPStr)]
                 string log,
                 [MarshalAs(UnmanagedType.LPStr)]
                 string logPath
            );
        }
    }
}
