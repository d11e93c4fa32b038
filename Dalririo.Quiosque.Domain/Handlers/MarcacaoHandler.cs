/*
 * Handles the two time-clock requests of the logged-in employee: listing today's markings and
 * registering a new one. Both read company, establishment and employee ids from IUsuarioService
 * and first pass Permissao, which throws UnauthorizedException unless the employee's configuration
 * allows the web virtual collector. Registration then checks the employee's password, stores a
 * Marcacao, commits through IUnitOfWork and only afterwards calls the integration service. Handle
 * methods never take ids from the request, so a caller can only act on its own employee.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Options;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;

namespace Dalririo.Quiosque.Domain.Handlers
{
    /// <summary>
    /// One class serves both MediatR request types; each Handle overload is chosen by the request
    /// type.
    /// </summary>
    internal class MarcacaoHandler : IRequestHandler<BuscarMarcacoesDiaCommand, IEnumerable<MarcacaoViewModel>>,
                                    IRequestHandler<RegistrarMarcacaoCommand, Unit>
    {
        private readonly IMarcacaoRepository _marcacaoRepository;
        private readonly IFuncionarioRepository _funcionarioRepository;
        private readonly IUsuarioService _usuarioService;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IIntegracaoService _integracaoService;
        private readonly IFuncionarioConfiguracaoRepository _funcionarioConfiguracaoRepository;
        private readonly ILicencaRepository _licencaRepository;
        private readonly IntegracaoOptions _integracaoOptions;

        public MarcacaoHandler(IMarcacaoRepository marcacaoRepository,
                               IFuncionarioRepository funcionarioRepository,
                               IUsuarioService usuarioService,
                               IUnitOfWork unitOfWork,
                               IIntegracaoService integracaoService,
                               IFuncionarioConfiguracaoRepository funcionarioConfiguracaoRepository,
                               ILicencaRepository licencaRepository,
                               IOptionsSnapshot<IntegracaoOptions> integracaoOptions)
        {
            _marcacaoRepository = marcacaoRepository;
            _funcionarioRepository = funcionarioRepository;
            _usuarioService = usuarioService;
            _unitOfWork = unitOfWork;
            _integracaoService = integracaoService;
            _funcionarioConfiguracaoRepository = funcionarioConfiguracaoRepository;
            _licencaRepository = licencaRepository;
            // Value is read once here, so this instance keeps the options snapshot taken when it
            // was built.
            _integracaoOptions = integracaoOptions.Value;
        }

        /// <summary>
        /// Returns only the markings whose day is the server's DateTime.Today, after the permission
        /// check has passed.
        /// </summary>
        public async Task<IEnumerable<MarcacaoViewModel>> Handle(BuscarMarcacoesDiaCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            // Runs before the query, so an employee without permission gets UnauthorizedException
            // instead of an empty list.
            await Permissao(empresaId, estabelecimentoId, funcionarioId, cancellationToken);
            
            return await _marcacaoRepository.BuscarMarcacoesDia(empresaId, estabelecimentoId, funcionarioId, DateTime.Today, cancellationToken);
        }

        /// <summary>
        /// Order matters: permission check, employee lookup, password check, insert, commit, then
        /// integration.
        /// </summary>
        public async Task<Unit> Handle(RegistrarMarcacaoCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            await Permissao(empresaId, estabelecimentoId, funcionarioId, cancellationToken);

            var funcionario = await _funcionarioRepository.BuscarAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);

            // A missing employee and a wrong password both raise the same UnauthorizedException
            // with the same message, so the caller cannot tell the two cases apart.
            if (funcionario == null || !funcionario.CompararSenha(request.Senha))
                throw new UnauthorizedException(Strings.SenhaIncorreta);

            // Gmt is stored as the text of the request value; Geolocalizacao becomes an empty
            // string when the request has no coordinates.
            var marcacao = new Marcacao(funcionario)
            {
                Gmt = request.Gmt.ToString(),
                Geolocalizacao = request.Coordenadas?.ToString() ?? string.Empty,
            };

            _marcacaoRepository.Adicionar(marcacao);

            // The commit comes before integration, so the marking is already saved if
            // IntegrarMarcacoes later throws.
            await _unitOfWork.CommitAsync(cancellationToken);

            await IntegrarMarcacoes(cancellationToken);
            
            return Unit.Value;
        }

        private async Task IntegrarMarcacoes(CancellationToken cancellationToken)
        {
            await _integracaoService.IntegrarMarcacoes();
        }

        /// <summary>
        /// Loads the employee's permission settings and throws UnauthorizedException unless the
        /// flag grants access.
        /// </summary>
        private async Task Permissao(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken)
        {
            var funcionarioConfiguracao = await _funcionarioConfiguracaoRepository.BuscarPermissoesAsync(empresaId, estabelecimentoId, funcionarioId, cancellationToken);
            // Access is denied for 'N' and for any character that is not a letter or digit, such
            // as a space or '\0'; any other letter or digit, for example 'S', lets the caller
            // through.
            if (funcionarioConfiguracao.UtilizaColetorVirtualWeb == 'N' ||
                !char.IsLetterOrDigit(funcionarioConfiguracao.UtilizaColetorVirtualWeb))
            {
                throw new UnauthorizedException(Strings.RegistroPontoNaoAutorizado);
            }
        }
    }
}
