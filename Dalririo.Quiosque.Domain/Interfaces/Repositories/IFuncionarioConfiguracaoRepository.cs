/*
 * Fetches one employee's permission settings as a view model, scoped by empresaId,
 * estabelecimentoId and funcionarioId.
 */
using Dalririo.Quiosque.Domain.DTO;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IFuncionarioConfiguracaoRepository
    {
        Task<FuncionarioConfiguracaoViewModel> BuscarPermissoesAsync(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken);
    }
}
