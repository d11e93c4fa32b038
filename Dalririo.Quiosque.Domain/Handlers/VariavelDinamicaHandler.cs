/*
 * Returns one dynamic variable by name for the logged-in user's company, reading EmpresaId from
 * IUsuarioService and delegating the lookup to IVariavelDinamicaRepository.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class VariavelDinamicaHandler : IRequestHandler<BuscarVariavelDinamicaCommand, VariavelDinamicaViewModel>
    {
        private readonly IVariavelDinamicaRepository _variavelDinamicaRepository;
        private readonly IUsuarioService _usuarioService;

        public VariavelDinamicaHandler(IVariavelDinamicaRepository variavelDinamicaRepository, IUsuarioService usuarioService)
        {
            _usuarioService = usuarioService;
            _variavelDinamicaRepository = variavelDinamicaRepository;
        }

        /// <summary>
        /// No not-found check happens here, so whatever the repository returns for the name is
        /// handed to the caller as is.
        /// </summary>
        public async Task<VariavelDinamicaViewModel> Handle(BuscarVariavelDinamicaCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;

            return await _variavelDinamicaRepository.BuscarVariavelAsync(empresaId, request.NomeVariavel, cancellationToken);
        }
    }
}
