/*
 * Serves the logged-in employee's notifications: fetching one by id, changing its status and
 * listing a page of them. Every call scopes the repository query with the company, establishment
 * and employee ids from IUsuarioService, so only the caller's own notifications are reachable. A
 * notification that does not exist or belongs to someone else yields NotFoundException in both
 * single-item handlers. Only the status change writes; it updates the entity and then commits
 * through IUnitOfWork.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Microsoft.Extensions.Logging;
using Dalririo.Quiosque.Domain.Extensions;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using System.Net.Mail;
using Microsoft.Extensions.Options;
using Dalririo.Quiosque.Domain.Options;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class NotificacaoHandler : IRequestHandler<BuscarNotificacaoPorIdCommand, NotificacaoViewModel>,
                                      IRequestHandler<AlterarStatusNotificacaoCommand, Unit>,
                                      IRequestHandler<BuscarNotificacoesCommand, ListaPaginada<NotificacaoViewModel>>
    {
        private readonly INotificacaoRepository _notificacaoRepository;
        private readonly IUsuarioService _usuarioService;
        private readonly IUnitOfWork _unitOfWork;

        public NotificacaoHandler(INotificacaoRepository notificacaoRepository, 
                                  IUsuarioService usuarioService, 
                                  IUnitOfWork unitOfWork)
        {
            _notificacaoRepository = notificacaoRepository;
            _usuarioService = usuarioService;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Reads a ready-made view model rather than the entity, since nothing is changed here.
        /// </summary>
        public async Task<NotificacaoViewModel> Handle(BuscarNotificacaoPorIdCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            var result = await _notificacaoRepository.BuscarViewModelPorId(empresaId, estabelecimentoId, funcionarioId, request.Id, cancellationToken);
            if (result == null)
            {
                // The message is built from a localized pattern with the localized word for
                // notification as its one argument.
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Notificacao));
            }

            return result;
        }

        /// <summary>
        /// Loads the entity, lets AlterarStatus decide the new state, marks it updated and commits;
        /// a missing notification stops the call before any write.
        /// </summary>
        public async Task<Unit> Handle(AlterarStatusNotificacaoCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            var result = await _notificacaoRepository.BuscarPorId(empresaId, estabelecimentoId, funcionarioId, request.Id, cancellationToken);
            if (result == null)
            {
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Notificacao));
            }

            result.AlterarStatus();
            _notificacaoRepository.Atualizar(result);
            // Without this commit the status change made in memory would not be saved.
            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Not async: the repository task is returned directly, and the whole request is passed on
        /// so the repository can read its paging and filter values.
        /// </summary>
        public Task<ListaPaginada<NotificacaoViewModel>> Handle(BuscarNotificacoesCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            return _notificacaoRepository.Buscar(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }
    }
}
