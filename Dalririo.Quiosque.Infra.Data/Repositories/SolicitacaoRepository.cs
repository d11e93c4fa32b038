/*
 * Reads and stages writes for employee requests and their message interactions through the shared
 * WpeContext. Every query is scoped by company Id, establishment and the employee's Matricula,
 * which is compared with funcionarioId, so a request owned by another employee gives no rows or
 * null. The add and update methods only mark entities on the context, and nothing reaches the
 * database until the context's changes are saved elsewhere.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    internal class SolicitacaoRepository : ISolicitacaoRepository
    {
        /// <summary>
        /// Shared with the other repositories given the same context, so their staged changes are
        /// saved together.
        /// </summary>
        private readonly WpeContext _context;

        public SolicitacaoRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Marks the request as Added; it gets its database Id only after the context saves.
        /// </summary>
        public void Adicionar(Solicitacao solicitacao)
        {
            _context.Add(solicitacao);
        }
        public void Adicionar(SolicitacaoInteracao interacao)
        {
            _context.Add(interacao);
        }
        /// <summary>
        /// Update marks the interaction Modified as a whole, so every column is written on save,
        /// not just the changed ones.
        /// </summary>
        public void Atualizar(SolicitacaoInteracao interacao)
        {
            _context.Update(interacao);
        }
        /// <summary>
        /// Returns tracked entities in no set order and without paging; the list is empty when the
        /// request id does not belong to the given employee.
        /// </summary>
        public Task<List<SolicitacaoInteracao>> BuscarInteracoesAsync(long empresaId, long estabelecimentoId, long funcionarioId, long solicitacaoId, CancellationToken cancellationToken)
        {
            return _context.Set<SolicitacaoInteracao>()
                           .Where(s => s.Solicitacao.Id == solicitacaoId &&
                                       s.Solicitacao.Funcionario.Empresa.Id == empresaId &&
                                       s.Solicitacao.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                       s.Solicitacao.Funcionario.Matricula == funcionarioId)
                           .ToListAsync(cancellationToken);
        }
        /// <summary>
        /// Messages come oldest first by Id. Messages whose origin is Funcionario count as read
        /// whatever their Lido flag holds, and each row repeats the parent request's closed state.
        /// </summary>
        public Task<ListaPaginada<SolicitacaoInteracaoViewModel>> BuscarInteracoesPaginadoAsync(long empresaId, long estabelecimentoId, long funcionarioId, BuscarSolicitacaoInteracoesCommand request, CancellationToken cancellationToken)
        {
            // Data holds the day and Hora the time of day, so Data.Add(Hora) merges them, e.g.
            // midnight on a day plus 14:30 gives that day at 14:30. The Origem enum value is cast
            // to char and sent as a one-character string.
            return _context.Set<SolicitacaoInteracao>()
                           .Where(s => s.Solicitacao.Id == request.SolicitacaoId &&
                                       s.Solicitacao.Funcionario.Empresa.Id == empresaId &&
                                       s.Solicitacao.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                       s.Solicitacao.Funcionario.Matricula == funcionarioId)
                           .OrderBy(s => s.Id)
                           .Select(s => new SolicitacaoInteracaoViewModel(
                               s.Id, 
                               ((char)s.Origem).ToString(), 
                               s.Texto, 
                               s.Origem == OrigemInteracao.Funcionario || s.Lido, 
                               s.Data.Add(s.Hora), 
                               s.NomeUsuario, 
                               s.Solicitacao.Status == SolicitacaoStatus.Encerrado))
                           .ToListaPaginadaAsync(request, cancellationToken);
        }
        /// <summary>
        /// Returns the tracked entity, so changes made to it are saved with the context, or null
        /// when the ids do not match.
        /// </summary>
        public async Task<Solicitacao> BuscarPorIdAsync(long empresaId, long estabelecimentoId, long funcionarioId, long solicitacaoId, CancellationToken cancellationToken)
        {
            return await _context.Set<Solicitacao>()
                                 .FirstOrDefaultAsync(s => s.Funcionario.Empresa.Id == empresaId &&
                                                           s.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                                           s.Funcionario.Matricula == funcionarioId &&
                                                           s.Id == solicitacaoId, cancellationToken);
        }
        /// <summary>
        /// Lists the employee's requests newest first by Id. Lida looks only at the latest
        /// interaction by Id: if that message came from Funcionario the row counts as read even
        /// with Lido false; otherwise it follows that message's Lido flag.
        /// </summary>
        public Task<ListaPaginada<SolicitacaoViewModel>> BuscarSolicitacoesAsync(long empresaId, long estabelecimentoId, long funcionarioId, BuscarSolicitacoesCommand command, CancellationToken cancellationToken)
        {
            return _context.Set<Solicitacao>()
                           .Where(s => s.Funcionario.Empresa.Id == empresaId && s.Funcionario.EstabelecimentoId == estabelecimentoId && s.Funcionario.Matricula == funcionarioId)
                           .OrderByDescending(s => s.Id)
                           .Select(s => new SolicitacaoViewModel()
                           {
                               Id = s.Id,
                               Data = s.Data.Add(s.Hora),
                               Assunto = s.Assunto,
                               Origem = ((char)s.Origem).ToString(),
                               Lida = s.Interacoes.OrderBy(i => i.Id).Last().Origem == OrigemInteracao.Funcionario || s.Interacoes.OrderBy(i => i.Id).Last().Lido,
                               Encerrada = s.Status == SolicitacaoStatus.Encerrado
                           })
                           .ToListaPaginadaAsync(command, cancellationToken);
        }
    }
}
