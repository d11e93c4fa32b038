/*
 * Manages the logged-in employee's requests to HR: listing them, opening a new one, adding
 * messages, listing the messages and marking HR replies as read. Every handler takes company,
 * establishment and employee ids from IUsuarioService, so lookups and writes are limited to the
 * caller's own requests. Writes go through ISolicitacaoRepository and are persisted only by the
 * IUnitOfWork commit at the end of each handler. Messages written here always carry
 * OrigemInteracao.Funcionario, while the read marker only touches messages whose origin is RH.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class SolicitacaoHandler : IRequestHandler<BuscarSolicitacoesCommand, ListaPaginada<SolicitacaoViewModel>>,
                                      IRequestHandler<SalvarSolicitacaoCommand, long>,
                                      IRequestHandler<SalvarSolicitacaoInteracaoCommand, Unit>,
                                      IRequestHandler<BuscarSolicitacaoInteracoesCommand, ListaPaginada<SolicitacaoInteracaoViewModel>>,
                                      IRequestHandler<SalvarSolicitacaoLidaCommand, Unit>
    {
        private readonly ISolicitacaoRepository _solicitacaoRepository;
        private readonly IFuncionarioRepository _funcionarioRepository;
        private readonly IUsuarioService _usuarioService;
        private readonly IUnitOfWork _unitOfWork;

        public SolicitacaoHandler(ISolicitacaoRepository solicitacaoRepository,
                                  IFuncionarioRepository funcionarioRepository,
                                  IUsuarioService usuarioService, 
                                  IUnitOfWork unitOfWork)
        {
            _solicitacaoRepository = solicitacaoRepository;
            _funcionarioRepository = funcionarioRepository;
            _usuarioService = usuarioService;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Passes the whole request to the repository, which reads the paging and filter values
        /// from it.
        /// </summary>
        public Task<ListaPaginada<SolicitacaoViewModel>> Handle(BuscarSolicitacoesCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            return _solicitacaoRepository.BuscarSolicitacoesAsync(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }

        /// <summary>
        /// The employee must exist or NotFoundException is raised; the new request and its first
        /// message are built together and saved in one commit.
        /// </summary>
        public async Task<long> Handle(SalvarSolicitacaoCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);
            if (funcionario == null)
            {
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Funcionario));
            }

            var solicitacao = new Solicitacao(funcionario, OrigemInteracao.Funcionario, request.Assunto);
            var interacao = new SolicitacaoInteracao(OrigemInteracao.Funcionario, request.Mensagem);
            // The first message is added through the Interacoes collection, so the single
            // Adicionar of the request also takes it to the repository.
            solicitacao.Interacoes.Add(interacao);

            _solicitacaoRepository.Adicionar(solicitacao);
            await _unitOfWork.CommitAsync(cancellationToken);

            // The Id is read after the commit and returned to the caller.
            return solicitacao.Id;
        }

        /// <summary>
        /// The parent request must be found within the caller's scope before a message is added;
        /// otherwise NotFoundException is raised and nothing is written.
        /// </summary>
        public async Task<Unit> Handle(SalvarSolicitacaoInteracaoCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            var solicitacao = await _solicitacaoRepository.BuscarPorIdAsync(empresaId, estabelecimentoId, funcionarioId, request.SolicitacaoId, cancellationToken);
            if (solicitacao == null)
            {
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Solicitacao));
            }

            // The message is built with its parent request and added to the repository on its own,
            // not through the Interacoes collection.
            var interacao = new SolicitacaoInteracao(OrigemInteracao.Funcionario, request.Mensagem, solicitacao);           
            _solicitacaoRepository.Adicionar(interacao);

            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }

        public Task<ListaPaginada<SolicitacaoInteracaoViewModel>> Handle(BuscarSolicitacaoInteracoesCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            // Unlike BuscarInteracoesAsync below, this repository call takes the request and
            // returns a paged list.
            return _solicitacaoRepository.BuscarInteracoesPaginadoAsync(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }

        /// <summary>
        /// Marks as read only unread messages that came from HR; the employee's own messages are
        /// left alone, and the commit runs even when nothing was changed.
        /// </summary>
        public async Task<Unit> Handle(SalvarSolicitacaoLidaCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            var interacoes = await _solicitacaoRepository.BuscarInteracoesAsync(empresaId, estabelecimentoId, funcionarioId, request.SolicitacaoId, cancellationToken);
            // Lido is compared with false explicitly; the filter is lazy and runs once, when the
            // foreach enumerates it.
            var notificacoesPendentes = interacoes.Where(s => s.Lido == false && s.Origem == OrigemInteracao.RH);
            foreach (var interacao in notificacoesPendentes)
            {
                interacao.MarcarComoLida();
                _solicitacaoRepository.Atualizar(interacao);
            }

            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }
    }
}
