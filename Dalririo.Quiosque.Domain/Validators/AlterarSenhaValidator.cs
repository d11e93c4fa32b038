/*
 * Checks a password-change command. The current password must pass CampoObrigatorio and must match
 * the stored password of the employee identified by the ids that IUsuarioService exposes. The new
 * password only has to pass CampoObrigatorio. The match check runs through MustAsync, so this
 * validator must be run with ValidateAsync; FluentValidation throws if it is run synchronously.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using FluentValidation;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class AlterarSenhaValidator : AbstractValidator<AlterarSenhaCommand>
    {
        private readonly IUsuarioService _usuarioService;
        private readonly IFuncionarioRepository _funcionarioRepository;

        public AlterarSenhaValidator(IUsuarioService usuarioService, IFuncionarioRepository funcionarioRepository)
        {
            _usuarioService = usuarioService;
            _funcionarioRepository = funcionarioRepository;

            // WithMessage binds only to the MustAsync check, so a wrong password reports
            // P1_Invalida formatted with SenhaAtual.
            RuleFor(a => a.SenhaAtual).CampoObrigatorio().MustAsync(TerSenhaValida).WithMessage(string.Format(Strings.P1_Invalida, Strings.SenhaAtual));
            RuleFor(a => a.NovaSenha).CampoObrigatorio();
        }

        public async Task<bool> TerSenhaValida(string senha, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            // The employee is looked up by all three ids together, and the password comparison
            // itself is left to the entity's CompararSenha.
            var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);

            return funcionario.CompararSenha(senha);
        }
    }
}
