/*
 * Validates a time-clock punch. The password must be present, and a repository check must confirm
 * that no punch exists yet for the current user at the current moment. The uniqueness check is
 * attached to Senha, but it reads the company, establishment and employee ids from the user
 * service together with the clock. On failure, the handler throws InvalidOperationException
 * instead of adding a validation error.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class RegistrarMarcacaoValidator : AbstractValidator<RegistrarMarcacaoCommand>
    {
        private readonly IUsuarioService _usuarioService;
        private readonly IMarcacaoRepository _marcacaoRepository;

        public RegistrarMarcacaoValidator(
                                   IUsuarioService usuarioService,
                                   IMarcacaoRepository marcacaoRepository)
        {
            _usuarioService = usuarioService;
            _marcacaoRepository = marcacaoRepository;

            RuleFor(c => c.Senha)
              .CampoObrigatorio();

            RuleFor(c => c.Senha)
              .MustAsync(TerUnicaMarcacaoPorHorario)
              .OnFailure(command =>
              {
                  throw  new InvalidOperationException(Strings.JaExisteUmaMarcacaoNesseHorario);
              });
        }

        /// <summary>
        /// Takes the whole command, the Senha value and a token, matching the async Must overload
        /// that gives access to the parent command.
        /// </summary>
        public async Task<bool> TerUnicaMarcacaoPorHorario(RegistrarMarcacaoCommand command, string senha, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;
            // Uses local server time at the moment the rule runs, not a time carried by the
            // command; the repository decides what counts as the same slot.
            var dataHora = DateTime.Now;

            var existeMarcacao = await _marcacaoRepository.ValidarMarcacaoExistenteAsync(empresaId,
                                                                                            estabelecimentoId,
                                                                                            funcionarioId,
                                                                                            dataHora,
                                                                                            cancellationToken);
            // Inverted because the repository reports whether a punch exists, and the rule must
            // return true to pass; an existing punch therefore triggers the throw.
            return !existeMarcacao;
        }

    }
}
