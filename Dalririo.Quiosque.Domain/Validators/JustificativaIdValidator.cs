/*
 * Checks a justification id in two steps. The id must be non-default, and when it is positive, the
 * repository must return a justification for it within the current user's company, establishment
 * and employee context. A missing justification does not become a validation error: the failure
 * handler throws NotFoundException, so callers get an exception instead of a failed result.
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
    public class JustificativaIdValidator : AbstractValidator<IJustificativaIdCommand>
    {
        private readonly IUsuarioService _usuarioService;
        private readonly IJustificativaRepository _justificativaRepository;

        public JustificativaIdValidator(
                            IUsuarioService usuarioService,
                            IJustificativaRepository justificativaRepository)
        {
            _usuarioService = usuarioService;
            _justificativaRepository = justificativaRepository;

            RuleFor(c => c.JustificativaId)
                .CampoObrigatorio();

            RuleFor(c => c.JustificativaId)
                .MustAsync(TerJustificativaExistente)
                .When(c => c.JustificativaId > 0)
                .OnFailure(command =>
                {
                    throw new NotFoundException(string.Format(Strings.P1_NaoEncontrada, Strings.Justificativa));
                });
        }

        /// <summary>
        /// Sends the user-service ids along with the justification id, so whether a record is found
        /// depends on the current user's context; a null result counts as not existing.
        /// </summary>
        public async Task<bool> TerJustificativaExistente(long justificativaId, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            var justificativa = await _justificativaRepository.BuscarPorId(empresaId, estabelecimentoId,
                                                                            funcionarioId, justificativaId, cancellationToken);

            return justificativa != null;
        }

    }
}
