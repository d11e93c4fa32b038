/*
 * Persists configuration values as key/value pairs; the single-key overload wraps its pair in a
 * one-entry dictionary and forwards it, so implementers only write the dictionary version.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces
{
    public interface IConfigurationWriter
    {
        Task WriteAsync(Dictionary<string, object> values, CancellationToken cancellationToken = default);

        Task WriteAsync(string key, object value, CancellationToken cancellationToken = default) => WriteAsync(new Dictionary<string, object>() { [key] = value }, cancellationToken);
    }
}
