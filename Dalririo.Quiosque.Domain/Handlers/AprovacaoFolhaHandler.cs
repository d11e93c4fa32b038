/*
 * Handles an employee's approval or rejection of the payroll document for a period, and lists the
 * comments on it. It follows the same create-or-update flow as the time-card approval, scoped to
 * the logged-in user's company, establishment and employee. Here the record is keyed by
 * TipoDocumento.Folha and by the movement type sent in the request. One period can therefore hold
 * a separate payroll approval for each movement type.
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
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class AprovacaoFolhaHandler : IRequestHandler<ConfirmarAprovacaoFolhaCommand, Unit>,
                                         IRequestHandler<BuscarAprovacaoInteracoesFolhaCommand, ListaPaginada<AprovacaoInteracaoViewModel>>
    {
        private readonly IUsuarioService _usuarioService;
        private readonly IAprovacaoDocumentoRepository _aprovacaoDocumentoRepository;
        private readonly IFuncionarioRepository _funcionarioRepository;
        private readonly IPeriodoRepository _periodoRepository;
        private readonly IUnitOfWork _unitOfWork;

        public AprovacaoFolhaHandler(IUsuarioService usuarioService, IAprovacaoDocumentoRepository aprovacaoDocumentoRepository, IFuncionarioRepository funcionarioRepository, IPeriodoRepository periodoRepository, IUnitOfWork unitOfWork)
        {
            _usuarioService = usuarioService;
            _aprovacaoDocumentoRepository = aprovacaoDocumentoRepository;
            _funcionarioRepository = funcionarioRepository;
            _periodoRepository = periodoRepository;
            _unitOfWork = unitOfWork;
        }

        public async Task<Unit> Handle(ConfirmarAprovacaoFolhaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // TipoMovimento comes from the request and is part of the key. For example, two
            // movement types in the same period give two independent approval records.
            var aprovacaoDocumento = await _aprovacaoDocumentoRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, request.PeriodoId, TipoDocumento.Folha, (TipoMovimento)request.TipoMovimento, cancellationToken);

            if (aprovacaoDocumento == null)
            {
                // A new approval needs the employee and the period, and a missing one throws
                // NotFoundException before anything is saved.
                var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken)
                                  ?? throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Funcionario));

                var periodo = await _periodoRepository.BuscarPorIdAsync(empresaId, request.PeriodoId, cancellationToken)
                              ?? throw new NotFoundException(string.Format(Strings.P1_NaoEncontrado, Strings.Periodo));

                // Both TipoMovimento and Status are cast from request values with no range check.
                aprovacaoDocumento = new AprovacaoDocumento(funcionario, periodo, (TipoMovimento)request.TipoMovimento, TipoDocumento.Folha, (StatusAprovacaoDocumento)request.Status);
            }
            else
            {
                aprovacaoDocumento.AlterarStatus((StatusAprovacaoDocumento)request.Status);
            }

            // Every rejection adds a new interaction with MotivoRejeicao, even when the record was
            // already rejected.
            if (aprovacaoDocumento.Status == StatusAprovacaoDocumento.Reprovado)
            {
                aprovacaoDocumento.Interacoes.Add(new AprovacaoDocumentoInteracao(OrigemInteracao.Funcionario, request.MotivoRejeicao));
            }

            // An Id of 0 means the record was just built and must be added. Otherwise it came from
            // the repository and is updated.
            if (aprovacaoDocumento.Id != 0)
            {
                _aprovacaoDocumentoRepository.Atualizar(aprovacaoDocumento);
            }
            else
            {
                _aprovacaoDocumentoRepository.Adicionar(aprovacaoDocumento);
            }

            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Returns the repository task directly. Filtering by period or movement type is left to
        /// the repository, which receives the whole request.
        /// </summary>
        public Task<ListaPaginada<AprovacaoInteracaoViewModel>> Handle(BuscarAprovacaoInteracoesFolhaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            return _aprovacaoDocumentoRepository.BuscarInteracoesFolhaAsync(empresaId, estabelecimentoId, funcionarioId, request, cancellationToken);
        }
    }
}
