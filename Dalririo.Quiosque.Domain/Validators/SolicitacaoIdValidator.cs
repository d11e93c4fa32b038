/*
 * Provides the shared rules for commands that carry a request id, which the other request
 * validators pull in through Include. The id is required, and a positive id must belong to an
 * existing request visible to the current user.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class SolicitacaoIdValidator : AbstractValidator<ISolicitacaoIdCommand>
    {
        private readonly IUsuarioService _usuarioService;
        private readonly ISolicitacaoRepository _solicitacaoRepository;

        public SolicitacaoIdValidator(
            IUsuarioService usuarioService,
            ISolicitacaoRepository solicitacaoRepository)
        {
            _usuarioService = usuarioService;
            _solicitacaoRepository = solicitacaoRepository;

            RuleFor(c => c.SolicitacaoId)
                .CampoObrigatorio();

            // The database lookup runs only for ids greater than zero, so zero or negative ids are
            // handled by the required-field rule alone. When the lookup fails, the rule throws
            // NotFoundException instead of adding a validation error, so callers see an exception
            // rather than a failed result.
            RuleFor(c => c.SolicitacaoId)
                .MustAsync(TerSolicitacaoExistente)
                .When(c => c.SolicitacaoId > 0)
                .OnFailure(command => { throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Solicitacao)); });
        }

        /// <summary>
        /// The lookup is scoped by the current user's company, establishment and employee ids, so a
        /// request belonging to a different employee or company is reported as not found.
        /// </summary>
        private async Task<bool> TerSolicitacaoExistente(long solicitacaoId, CancellationToken cancellationToken)
        {
            var empId = _usuarioService.EmpresaId;
            var estId = _usuarioService.EstabelecimentoId;
            var funcId = _usuarioService.FuncionarioId;
            var solicitacao = await _solicitacaoRepository.BuscarPorIdAsync(empId, estId, funcId, solicitacaoId, cancellationToken);
            return solicitacao != null;
        }
    }
}
