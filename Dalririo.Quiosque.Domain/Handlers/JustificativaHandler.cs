/*
 * Handles a signed-in employee's time-entry justifications: listing by period or by day, creating,
 * editing, deleting and fetching one. Every handler starts by reading the company, establishment
 * and employee IDs from the user service and passes them to the repository query. Writes are
 * staged through the justification repository and end with a single CommitAsync on the unit of
 * work. Deletion also clears the entry's files in the attachment service, keyed by the attachment
 * handler's type and the justification ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using MediatR;

namespace Dalririo.Quiosque.Domain.Handlers
{
    /// <summary>
    /// Time-entry justification handler: all lookups are filtered by the signed-in employee's
    /// identifiers, and only pending entries may be edited or deleted.
    /// </summary>
    public class JustificativaHandler :
        IRequestHandler<BuscarJustificativasCommand, ListaPaginada<JustificativaViewModel>>,
        IRequestHandler<BuscarJustificativasDiaCommand, IEnumerable<JustificativaViewModel>>,
        IRequestHandler<CadastrarJustificativaCommand, long>,
        IRequestHandler<EditarJustificativaCommand>,
        IRequestHandler<ApagarJustificativaCommand>,
        IRequestHandler<BuscarJustificativaCommand, JustificativaViewModel>
    {
        /// <summary>
        /// The main store for every handler in this class; the other repositories below are each
        /// used by only one handler.
        /// </summary>
        private readonly IJustificativaRepository _justificativaRepository;
        /// <summary>
        /// Used only by the period list, to turn a period ID into its start and end dates.
        /// </summary>
        private readonly IPeriodoRepository _periodoRepository;
        /// <summary>
        /// Used only on creation, to load the employee entity that the new justification is built
        /// from.
        /// </summary>
        private readonly IFuncionarioRepository _funcionarioRepository;
        private readonly IUsuarioService _usuarioService;
        /// <summary>
        /// Used only on deletion, to list and then remove the justification's attachment files.
        /// </summary>
        private readonly IAnexoService _anexoService;
        /// <summary>
        /// Each write handler stages its changes through the repository and then calls CommitAsync
        /// on this unit of work once.
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        public JustificativaHandler(
            IJustificativaRepository justificativaRepository,
            IPeriodoRepository periodoRepository,
            IFuncionarioRepository funcionarioRepository,
            IUsuarioService usuarioService,
            IAnexoService anexoService,
            IUnitOfWork unitOfWork)
        {
            _justificativaRepository = justificativaRepository;
            _periodoRepository = periodoRepository;
            _funcionarioRepository = funcionarioRepository;
            _usuarioService = usuarioService;
            _anexoService = anexoService;
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Paged list for one period. The request supplies the period ID and is also passed whole
        /// to the repository along with the period's dates.
        /// </summary>
        public async Task<ListaPaginada<JustificativaViewModel>> Handle(BuscarJustificativasCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // The period is looked up only by company and ID; its start and end dates bound the
            // list query.
            var periodo = await _periodoRepository.BuscarPorIdAsync(empresaId, request.PeriodoId, cancellationToken);

            // An unknown period, or one from another company, raises InvalidOperationException
            // here, not the NotFoundException used by the other handlers.
            if (periodo is null)
                throw new InvalidOperationException(string.Format(Strings.P1_NaoEncontrado, Strings.Periodo));

            return await _justificativaRepository.BuscarJustificativas(empresaId, estabelecimentoId, funcionarioId, periodo.DataInicio, periodo.DataFim, request, cancellationToken);
        }

        /// <summary>
        /// Day list: there is no period lookup and no paging, and the requested day goes straight
        /// to the repository.
        /// </summary>
        public async Task<IEnumerable<JustificativaViewModel>> Handle(BuscarJustificativasDiaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            return await _justificativaRepository.BuscarJustificativasDia(empresaId, estabelecimentoId, funcionarioId, request.Dia, cancellationToken);
        }

        /// <summary>
        /// Creates a justification for the signed-in employee and returns its Id, which is read
        /// only after the commit.
        /// </summary>
        public async Task<long> Handle(CadastrarJustificativaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);

            // If the signed-in identifiers match no employee, the caller is treated as not
            // authenticated rather than as a missing record.
            if (funcionario is null)
                throw new UnauthorizedException(Strings.UsuarioNaoAutenticado);

            // The request type is cast through int into the domain enum, so unmatched numbers are
            // not rejected here.
            var justificativa = new Justificativa(funcionario, request.DataHora, request.Motivo, (TipoJustificativa)request.TipoJustificativa);

            _justificativaRepository.Adicionar(justificativa);

            await _unitOfWork.CommitAsync(cancellationToken);

            return justificativa.Id;
        }

        /// <summary>
        /// Edits a pending justification that belongs to the signed-in employee. The branch taken
        /// depends on whether the requested date and time match the stored ones.
        /// </summary>
        public async Task<Unit> Handle(EditarJustificativaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // The ID is looked up together with the three scope IDs, so another employee's
            // justification comes back null and gets the same not-found error.
            var justificativa = await _justificativaRepository.BuscarPorId(empresaId, estabelecimentoId, funcionarioId, request.Id, cancellationToken);

            if (justificativa is null)
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Justificativa));

            // The status enum's name is inserted into the message, so any status other than
            // Pendente is rejected and named.
            if (justificativa.Status != StatusJustificativa.Pendente)
                throw new InvalidOperationException(string.Format(Strings.EssaJustificativaNaoPodeSerEditadaPorqueElaEsta_P1, justificativa.Status.ToString()));

            // The date and time are handled as part of the entry's identity: changing either
            // replaces the row rather than updating it, while motive and type alone are edited in
            // place.
            if (justificativa.Data != request.DataHora.Date || justificativa.Hora != request.DataHora.TimeOfDay)
            {
                // Example: if the entry is stored at 08:00 and the request asks for 08:30 on the
                // same day, the TimeOfDay values differ, so this branch runs. The old row is
                // staged for removal and a replacement is added, and both are saved by the one
                // commit below.
                _justificativaRepository.Apagar(justificativa);

                // The new entry keeps the old ID so attachments stored under that ID remain
                // linked.
                var justificativaEditada = new Justificativa(justificativa.Funcionario, request.DataHora, request.Motivo, (TipoJustificativa)request.TipoJustificativa) { Id = justificativa.Id };
                // The replacement takes its employee from the loaded entity, not from a new
                // lookup.
                _justificativaRepository.Adicionar(justificativaEditada);
            }
            else
            {
                // Only the motive and type change here, because the date and the time already
                // match the request.
                justificativa.Editar(request.Motivo, (TipoJustificativa)request.TipoJustificativa);
                _justificativaRepository.Atualizar(justificativa);
            }

            await _unitOfWork.CommitAsync(cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Deletes a pending justification and then its attachment files, in that order.
        /// </summary>
        public async Task<Unit> Handle(ApagarJustificativaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            var justificativa = await _justificativaRepository.BuscarPorId(empresaId, estabelecimentoId, funcionarioId, request.Id, cancellationToken);

            if (justificativa is null)
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Justificativa));

            if (justificativa.Status != StatusJustificativa.Pendente)
                throw new InvalidOperationException(string.Format(Strings.EssaJustificativaNaoPodeSerApagadaPorqueElaEsta_P1, justificativa.Status.ToString()));

            // The row is only marked for removal here; it is deleted on the commit below, before
            // the attachment files.
            _justificativaRepository.Apagar(justificativa);

            // The listing happens before the commit, using the Id held by the entity that was
            // already loaded.
            var arquivos = await _anexoService.ListarArquivosAsync(AnexoJustificativaHandler.TipoAnexo, justificativa.Id, cancellationToken);

            // Files are removed after the commit, so if the commit fails, the justification keeps
            // its attachments.
            await _unitOfWork.CommitAsync(cancellationToken);

            // The bulk removal is called only when at least one file was listed, so a
            // justification without attachments makes just the listing call.
            if (arquivos.Any())
                await _anexoService.ApagarTodosArquivosAsync(AnexoJustificativaHandler.TipoAnexo, justificativa.Id, cancellationToken);

            return Unit.Value;
        }

        /// <summary>
        /// Fetches one justification as a view model within the signed-in employee's scope.
        /// </summary>
        public async Task<JustificativaViewModel> Handle(BuscarJustificativaCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // Returns a view model, not the entity; another employee's ID yields null and the same
            // not-found error.
            var justificativa = await _justificativaRepository.BuscarJustificativaViewModel(empresaId, estabelecimentoId, funcionarioId, request.Id, cancellationToken);

            if (justificativa is null)
                throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Justificativa));

            return justificativa;
        }
    }
}
