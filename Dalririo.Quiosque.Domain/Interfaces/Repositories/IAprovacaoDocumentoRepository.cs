/*
 * Persistence contract for document approvals. It fetches one AprovacaoDocumento by employee,
 * period, TipoDocumento and optional TipoMovimento, and records new or changed approvals and their
 * AprovacaoDocumentoInteracao entries. It also pages pending CartaoPonto approvals and the
 * interactions for CartaoPonto and Folha documents. Every query is scoped by the same empresaId,
 * estabelecimentoId and funcionarioId triple.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IAprovacaoDocumentoRepository
    {
        /// <summary>
        /// The default tipoMovimento of 0 is TipoMovimento.None, so it acts as "not given", which suits time-card lookups where no movement type applies.
        /// </summary>
        Task<AprovacaoDocumento> BuscarAsync(long empresaId, long estabelecimentoId, long funcionarioId, 
                                        long periodoId, TipoDocumento tipoDocumento,
                                        TipoMovimento tipoMovimento = 0, 
                                        CancellationToken cancellationToken = default);

        /// <summary>
        /// The write methods return void and take no token, so nothing in these signatures signals
        /// when a change is persisted.
        /// </summary>
        void Atualizar(AprovacaoDocumento aprovacaoDocumento);
        /// <summary>
        /// Two overloads, chosen by argument type: one takes the approval itself, the other an
        /// AprovacaoDocumentoInteracao entry.
        /// </summary>
        void Adicionar(AprovacaoDocumento aprovacaoDocumento);
        void Adicionar(AprovacaoDocumentoInteracao aprovacaoDocumentoInteracao);

        /// <summary>
        /// Paging and filters arrive through the command object. The token has no default here,
        /// unlike BuscarAsync.
        /// </summary>
        Task<ListaPaginada<AprovacaoCartaoPontoViewModel>> BuscarAprovacoesPendentes(long empresaId,
                                                                         long estabelecimentoId,
                                                                         long funcionarioId,
                                                                         BuscarAprovacoesCartaoPontoCommand request,
                                                                         CancellationToken cancellationToken);
        /// <summary>
        /// This method and BuscarInteracoesFolhaAsync return the same view model type and differ
        /// only in their command type.
        /// </summary>
        Task<ListaPaginada<AprovacaoInteracaoViewModel>> BuscarInteracoesCartaoPontoAsync(long empresaId,
                                                                                          long estabelecimentoId,
                                                                                          long funcionarioId,
                                                                                          BuscarAprovacaoInteracoesCartaoPontoCommand request,
                                                                                          CancellationToken cancellationToken);

        Task<ListaPaginada<AprovacaoInteracaoViewModel>> BuscarInteracoesFolhaAsync(long empresaId, long estabelecimentoId, long funcionarioId, BuscarAprovacaoInteracoesFolhaCommand request, CancellationToken cancellationToken);
    }
}
