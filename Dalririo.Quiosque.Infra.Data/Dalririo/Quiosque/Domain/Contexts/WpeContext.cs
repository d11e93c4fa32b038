/*
 * EF Core context whose provider and connection are chosen at run time from BancoDadosOptions. The
 * constructor only stores the options, logger factory and host environment. OnConfiguring, which
 * EF calls when the context is first used, checks the database type and attaches logging. In
 * Development it also turns on detailed errors and sensitive data logging, then it builds a MySQL
 * or SQL Server connection string. OnModelCreating applies the entity mappings.
 */
using Dalririo.Quiosque.Domain.Options;
using Dalririo.Quiosque.Domain.Resources;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using MySqlConnector;
using System;
using System.Reflection;

namespace Dalririo.Quiosque.Domain.Contexts
{
    internal class WpeContext : DbContext
    {
        private readonly BancoDadosOptions _bancoDadosOptions;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IHostEnvironment _hostEnvironment;

        /// <summary>
        /// IOptionsSnapshot is recomputed per scope, so a changed configuration reaches contexts
        /// created in later scopes; this instance keeps the value read here.
        /// </summary>
        public WpeContext(IOptionsSnapshot<BancoDadosOptions> bancoDadosOptions, ILoggerFactory loggerFactory, IHostEnvironment hostEnvironment)
        {
            _bancoDadosOptions = bancoDadosOptions.Value;
            _loggerFactory = loggerFactory;
            _hostEnvironment = hostEnvironment;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            var tipoBancoDeDados = _bancoDadosOptions.Tipo;
            // An empty, blank or missing Tipo stops configuration with InvalidOperationException,
            // carrying an ArgumentNullException as its inner exception.
            if (string.IsNullOrWhiteSpace(tipoBancoDeDados))
                throw new InvalidOperationException(Strings.AplicacaoNaoConfigurada, new ArgumentNullException(nameof(tipoBancoDeDados)));

            optionsBuilder.UseLoggerFactory(_loggerFactory);

            if (_hostEnvironment.IsDevelopment())
            {
                optionsBuilder
                    .EnableDetailedErrors()
                    .EnableSensitiveDataLogging();
            }

            // Matching ignores case through ToUpper: "MySql" becomes "MYSQL" and "Sql Server"
            // becomes "SQL SERVER", and both are accepted. Any other value reaches default.
            switch (tipoBancoDeDados.ToUpper())
            {
                case "MYSQL":
                    {
                        // A Porta of zero or less falls back to MySQL's standard port 3306.
                        var connectionString = new MySqlConnectionStringBuilder
                        {
                            Server = _bancoDadosOptions.Endereco,
                            Port = (uint)(_bancoDadosOptions.Porta > 0 ? _bancoDadosOptions.Porta : 3306),
                            Database = _bancoDadosOptions.Nome,
                            UserID = _bancoDadosOptions.Usuario,
                            Password = _bancoDadosOptions.Senha
                        };

                        // ServerVersion.AutoDetect opens a connection to read the server version,
                        // so the server must be reachable whenever a context is configured.
                        optionsBuilder.UseMySql(connectionString.ConnectionString, ServerVersion.AutoDetect(connectionString.ConnectionString), b =>
                        {
                        });
                        break;
                    }
                case "SQLSERVER":
                case "SQL SERVER":
                    {
                        // With Porta zero or less, DataSource is the bare Endereco and the
                        // client's default port applies.
                        var connectionString = new Microsoft.Data.SqlClient.SqlConnectionStringBuilder
                        {
                            // SQL Server takes the port after a comma: "host,1433".
                            DataSource = _bancoDadosOptions.Porta > 0 ? $"{_bancoDadosOptions.Endereco},{_bancoDadosOptions.Porta}" : _bancoDadosOptions.Endereco,
                            InitialCatalog = _bancoDadosOptions.Nome,
                            UserID = _bancoDadosOptions.Usuario,
                            Password = _bancoDadosOptions.Senha
                        };

                        optionsBuilder.UseSqlServer(connectionString.ConnectionString, b =>
                        {
                        });
                        break;
                    }
                default:
                    {
                        // Unknown types throw NotSupportedException with the configured value
                        // placed in the message.
                        throw new NotSupportedException(string.Format(Strings.BancoDeDados_P1_NaoSuportado, tipoBancoDeDados));
                    }
            }
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            // Locations first: the employee map's links to Departamento, Secao and Setor need the
            // Local hierarchy in place, or those types get keys of their own and cannot derive.
            modelBuilder.ApplyConfiguration(new Infra.Data.Mappings.LocalMap());
            // Scans this assembly for entity type configuration classes and applies them after the
            // base model building.
            modelBuilder.ApplyConfigurationsFromAssembly(typeof(WpeContext).Assembly);
        }
    }
}
