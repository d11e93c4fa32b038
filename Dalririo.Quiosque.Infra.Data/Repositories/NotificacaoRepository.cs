/*
 * Reads and updates one employee's notifications. Every read starts from the scoped query that
 * DoFuncionario builds. BuscarViewModelPorId and Buscar project through the shared ParaViewModel
 * expression into untracked view models, while BuscarPorId returns the tracked entity that
 * Atualizar marks as modified. None of the methods calls SaveChanges, so an update reaches the
 * database only when the context is saved.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    /// <summary>
    /// Every query filters on company, establishment and Matricula, so a notification id alone
    /// never reaches another worker's notifications.
    /// </summary>
    internal class NotificacaoRepository : INotificacaoRepository
    {
        private readonly WpeContext _context;

        public NotificacaoRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Kept as an expression tree so EF translates the mapping into the SELECT list and reads
        /// only these six columns.
        /// </summary>
        private static readonly Expression<Func<Notificacao, NotificacaoViewModel>> ParaViewModel = n => new NotificacaoViewModel
        {
            Id = n.Id,
            Titulo = n.Titulo,
            Descricao = n.Descricao,
            DataHoraCadastro = n.DataHoraCadastro,
            DataHoraLeitura = n.DataHoraLeitura,
            Status = n.Status
        };

        /// <summary>
        /// A new query that does not start here also loses the employee restriction.
        /// </summary>
        private IQueryable<Notificacao> DoFuncionario(long empresaId, long estabelecimentoId, long funcionarioId)
        {
            return _context.Set<Notificacao>()
                           .Where(n => n.Funcionario.EmpresaId == empresaId &&
                                       n.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                       n.Funcionario.Matricula == funcionarioId);
        }

        /// <summary>
        /// Null both for an unknown id and for another employee's notification, and the caller
        /// cannot tell these apart.
        /// </summary>
        public Task<NotificacaoViewModel> BuscarViewModelPorId(long empresaId, long estabelecimentoId, long funcionarioId, int id, CancellationToken cancellationToken)
        {
            return DoFuncionario(empresaId, estabelecimentoId, funcionarioId)
                .Where(n => n.Id == id)
                .Select(ParaViewModel)
                .FirstOrDefaultAsync(cancellationToken);
        }

        /// <summary>
        /// Update marks the entity as modified, so saving writes all its columns, not only the
        /// changed ones.
        /// </summary>
        public void Atualizar(Notificacao notificacao)
        {
            _context.Update(notificacao);
        }

        /// <summary>
        /// Tracked, unlike the view-model reads, so edits to the result are written when the
        /// context is saved.
        /// </summary>
        public Task<Notificacao> BuscarPorId(long empresaId, long estabelecimentoId, long funcionarioId, int id, CancellationToken cancellationToken)
        {
            return DoFuncionario(empresaId, estabelecimentoId, funcionarioId)
                .FirstOrDefaultAsync(n => n.Id == id, cancellationToken);
        }

        /// <summary>
        /// Newest notifications first.
        /// </summary>
        public Task<ListaPaginada<NotificacaoViewModel>> Buscar(long empresaId, long estabelecimentoId, long funcionarioId, BuscarNotificacoesCommand request, CancellationToken cancellationToken)
        {
            // Id breaks ties on DataHoraCadastro, giving a fixed order so pages neither repeat nor
            // skip rows.
            return DoFuncionario(empresaId, estabelecimentoId, funcionarioId)
                .OrderByDescending(n => n.DataHoraCadastro)
                .ThenByDescending(n => n.Id)
                .Select(ParaViewModel)
                .ToListaPaginadaAsync(request, cancellationToken);
        }
    }
}
