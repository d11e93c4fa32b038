/*
 * Handles an employee's approval or rejection of the time card for a period, and the comments
 * added to it. Every method limits the data to the logged-in user's company, establishment and
 * employee, taken from the user service. Confirming reuses an existing approval record of type
 * Cartao with movement None, or creates one, and commits through the unit of work. Adding a
 * comment or asking for the status requires that record to exist already. Listing pending
 * approvals and comments is left to the repository.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using MediatR;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class AprovacaoCartaoPontoHandler : IRequestHandler<ConfirmarAprovacaoCartaoPontoCommand, Unit>,
                                               IRequestHandler<BuscarAprovacoesCartaoPontoCommand, ListaPaginada<AprovacaoCartaoPontoViewModel>>,
                                               IRequestHandler<BuscarAprovacaoInteracoesCartaoPontoCommand, ListaPaginada<AprovacaoInteracaoViewModel>>,
                                               IRequestHandler<SalvarAprovacaoInteracaoCartaoPontoCommand, Unit>,
                                               IRequestHandler<BuscarStatusAprovacaoCartaoPontoCommand, StatusAprovacaoCartaoPontoViewModel>
    {
        private readonly IAprovacaoDocumentoRepository _aprovacaoDocumentoRepository;
        private readonly IFuncionarioRepository _funcionarioRepository;
        private readonly IPeriodoRepository _periodoRepository;
        private readonly IUsuarioService _usuarioService;
        private readonly IUnitOfWork _unitOfWork;

        public AprovacaoCartaoPontoHandler(IAprovacaoDocumentoRepository aprovacaoDocumentoRepository, IFuncionarioRepository funcionarioRepository, IPeriodoRepository periodoRepository, IUsuarioService usuarioService, IUnitOfWork unitOfWork)
        {
            _aprovacaoDocumentoRepository = aprovacaoDocumentoRepository;
            _funcionarioRepository = funcionarioRepository;
            _periodoRepository = periodoRepository;
            _usuarioService = usuarioService;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Creates or updates the one time-card approval for the user and period, appends the
        /// rejection reason when rejected, and commits.
        /// </summary>
        public async Task<Unit> Handle(ConfirmarAprovacaoCartaoPontoCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // The lookup key is company, establishment, employee, period, TipoDocumento.Cartao and
            // TipoMovimento.None, so there is at most one card approval per period and employee.
            var aprovacaoDocumento = await _aprovacaoDocumentoRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, request.PeriodoId, TipoDocumento.Cartao, TipoMovimento.None, cancellationToken);

            if (aprovacaoDocumento == null)
            {
                // A new approval needs the employee and the period, and a missing one throws
                // NotFoundException before anything is saved.
                var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken)
                                  ?? throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Funcionario));

                var periodo = await _periodoRepository.BuscarPorIdAsync(empresaId, request.PeriodoId, cancellationToken)
                              ?? throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Periodo));

                // The request's status value is cast to StatusAprovacaoDocumento with no range
                // check.
                aprovacaoDocumento = new AprovacaoDocumento(funcionario, periodo, TipoMovimento.None, TipoDocumento.Cartao, (StatusAprovacaoDocumento)request.Status);
            }
            else
            {
                aprovacaoDocumento.AlterarStatus((StatusAprovacaoDocumento)request.Status);
            }

            // The check runs on the resulting status, so every rejection, even a repeated one,
            // adds a new interaction holding MotivoRejeicao.
            if (aprovacaoDocumento.Status == StatusAprovacaoDocumento.Reprovado)
            {
                aprovacaoDocumento.Interacoes.Add(new AprovacaoDocumentoInteracao(OrigemInteracao.Funcionario, request.MotivoRejeicao));
            }

            // An Id of 0 marks a record built above and not yet stored, which is added. Anything
            // else came from the repository and is updated.
            if (aprovacaoDocumento.Id != 0)
            {
                _aprovacaoDocumentoRepository.Atualizar(aprovacaoDocumento);
            }
            else
            {
                _aprovacaoDocumentoRepository.Adicionar(aprovacaoDocumento);
            }

            // One commit saves the approval together with any interaction added to its Interacoes
            // collection.
            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }

        public Task<ListaPaginada<AprovacaoCartaoPontoViewModel>> Handle(BuscarAprovacoesCartaoPontoCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            return _aprovacaoDocumentoRepository.BuscarAprovacoesPendentes(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }

        public Task<ListaPaginada<AprovacaoInteracaoViewModel>> Handle(BuscarAprovacaoInteracoesCartaoPontoCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            return _aprovacaoDocumentoRepository.BuscarInteracoesCartaoPontoAsync(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }

        /// <summary>
        /// Unlike confirming, a comment never creates the approval, and GetAprovacao throws
        /// NotFoundException when none exists.
        /// </summary>
        public async Task<Unit> Handle(SalvarAprovacaoInteracaoCartaoPontoCommand request, CancellationToken cancellationToken)
        {
            var aprovacaoDocumento = await GetAprovacao(request.PeriodoId, cancellationToken);

            // The interaction is linked to the approval through its constructor and added to the
            // repository on its own instead of through Interacoes.
            var interacao = new AprovacaoDocumentoInteracao(OrigemInteracao.Funcionario, request.Texto, aprovacaoDocumento);

            _aprovacaoDocumentoRepository.Adicionar(interacao);

            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }

        public async Task<StatusAprovacaoCartaoPontoViewModel> Handle(BuscarStatusAprovacaoCartaoPontoCommand request, CancellationToken cancellationToken)
        {
            var aprovacaoDocumento = await GetAprovacao(request.PeriodoId, cancellationToken);
            // The status's numeric value becomes a one-character string. For example, a value of
            // 65 gives "A".
            return new StatusAprovacaoCartaoPontoViewModel(((char)aprovacaoDocumento.Status).ToString());
        }

        /// <summary>
        /// Shared lookup of the current user's card approval for the period, throwing
        /// NotFoundException when it is absent.
        /// </summary>
        private async Task<AprovacaoDocumento> GetAprovacao(long periodoId, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            return await _aprovacaoDocumentoRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, periodoId, TipoDocumento.Cartao, TipoMovimento.None, cancellationToken)
                   ?? throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.AprovacaoDocumento));
        }
    }
}
