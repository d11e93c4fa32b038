/*
 * Notification access for one employee: a paged search, a view model by id, the entity by id, and
 * an update.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface INotificacaoRepository
    {
        /// <summary>
        /// Notification ids are int here, while the other repositories take long ids.
        /// </summary>
        Task<NotificacaoViewModel> BuscarViewModelPorId(long empresaId, long estabelecimentoId, long funcionarioId, int id, CancellationToken cancellationToken);
        void Atualizar(Notificacao notificacao);
        Task<Notificacao> BuscarPorId(long empresaId, long estabelecimentoId, long funcionarioId, int id, CancellationToken cancellationToken);
        /// <summary>
        /// Paging and filters come from BuscarNotificacoesCommand, and the results are view models.
        /// </summary>
        Task<ListaPaginada<NotificacaoViewModel>> Buscar(long empresaId, long estabelecimentoId, long funcionarioId,
                                                         BuscarNotificacoesCommand request, CancellationToken cancellationToken);
    }
}
