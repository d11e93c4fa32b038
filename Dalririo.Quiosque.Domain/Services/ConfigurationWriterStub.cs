/*
 * Placeholder IConfigurationWriter whose constructor always throws NotImplementedException, so any
 * attempt to create it fails immediately with a message naming AddConfigurationWriter.
 */
using Dalririo.Quiosque.Domain.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Services
{
    public class ConfigurationWriterStub : IConfigurationWriter
    {
        public ConfigurationWriterStub()
        {
            throw new NotImplementedException($"{nameof(IConfigurationWriter)} não configurado, chame {nameof(Container.AddConfigurationWriter)} no Startup para configurar");
        }

        /// <summary>
        /// Unreachable through normal construction, since the constructor never returns.
        /// </summary>
        public Task WriteAsync(Dictionary<string, object> values, CancellationToken cancellationToken = default)
        {
            throw new NotImplementedException();
        }
    }
}
