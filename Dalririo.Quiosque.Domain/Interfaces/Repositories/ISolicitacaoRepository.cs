/*
 * Request storage for one employee. It pages requests, loads or adds a Solicitacao, and manages
 * its SolicitacaoInteracao entries, both as paged view models and as an unpaged entity list. Every
 * method takes the empresaId, estabelecimentoId and funcionarioId triple.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface ISolicitacaoRepository
    {
        Task<ListaPaginada<SolicitacaoViewModel>> BuscarSolicitacoesAsync(long empresaId, long estabelecimentoId, long funcionarioId, BuscarSolicitacoesCommand command, CancellationToken cancellationToken);
        void Adicionar(Solicitacao solicitacao);
        Task<Solicitacao> BuscarPorIdAsync(long empresaId, long estabelecimentoId, long funcionarioId, long solicitacaoId, CancellationToken cancellationToken);
        /// <summary>
        /// Overloaded with Adicionar(Solicitacao) and chosen by argument type; Atualizar exists
        /// only for interactions, not for the Solicitacao itself.
        /// </summary>
        void Adicionar(SolicitacaoInteracao interacao);
        Task<ListaPaginada<SolicitacaoInteracaoViewModel>> BuscarInteracoesPaginadoAsync(long empresaId, long estabelecimentoId, long funcionarioId, BuscarSolicitacaoInteracoesCommand request, CancellationToken cancellationToken);
        /// <summary>
        /// Returns every interaction of one request as entities, unpaged, which Atualizar can take;
        /// the paged variant returns view models and gets the id from its command.
        /// </summary>
        Task<List<SolicitacaoInteracao>> BuscarInteracoesAsync(long empresaId, long estabelecimentoId, long funcionarioId, long solicitacaoId, CancellationToken cancellationToken);
        void Atualizar(SolicitacaoInteracao interacao);
    }
}
