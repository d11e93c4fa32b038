/*
 * Keeps the IServiceCollection given to its constructor and exposes it as Services for code
 * working against IQuiosqueServiceBuilder.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Dalririo.Quiosque.Domain.Interfaces
{
    internal class QuiosqueAppBuilder : IQuiosqueServiceBuilder
    {
        public QuiosqueAppBuilder(IServiceCollection services)
        {
            Services = services;
        }

        public IServiceCollection Services { get; }
    }
}
