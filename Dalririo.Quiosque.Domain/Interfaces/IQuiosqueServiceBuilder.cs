/*
 * Gives access to the IServiceCollection that services are registered into.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Dalririo.Quiosque.Domain.Interfaces
{
    public interface IQuiosqueServiceBuilder
    {
        IServiceCollection Services { get; }
    }
}
