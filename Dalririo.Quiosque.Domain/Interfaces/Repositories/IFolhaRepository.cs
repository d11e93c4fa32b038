/*
 * Reads Folha views for one employee: a single sheet picked by period and TipoMovimento, or a
 * paged list driven by a BuscarListaFolhaCommand.
 */
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IFolhaRepository
    {
        /// <summary>
        /// Here tipoMovimento is required and the token has no default, unlike the approval lookup,
        /// where TipoMovimento defaults to None.
        /// </summary>
        Task<FolhaViewModel> BuscarFolhaViewModel(long empresaId, long estabelecimentoId, long funcionarioId,
                                                     long periodoId, TipoMovimento tipoMovimento, CancellationToken cancellationToken);

        Task<ListaPaginada<FolhaListaViewModel>> BuscarListaFolhaViewModel(long empresaId, long estabelecimentoId,
                                                                               long funcionarioId,
                                                                               BuscarListaFolhaCommand command,
                                                                               CancellationToken cancellationToken);
    }
}
