/*
 * Internal contract, visible only in this assembly, whose IntegrarMarcacoes reports a bool.
 */
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Services
{
    internal interface IIntegracaoService
    {
        Task<bool> IntegrarMarcacoes();
    }
}
