/*
 * Answers period queries for the logged-in user's company: the latest periods and the current one.
 * Both handlers read only EmpresaId from IUsuarioService and pass it to IPeriodoRepository,
 * returning the repository task unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Exceptions;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class PeriodoHandler : IRequestHandler<BuscarPeriodoCommand, IEnumerable<PeriodoViewModel>>,
                                  IRequestHandler<BuscarPeriodoAtualCommand, PeriodoAtualViewModel>
    {
        private readonly IPeriodoRepository _periodoRepository;
        private readonly IUsuarioService _usuarioService;

        public PeriodoHandler(IPeriodoRepository periodoRepository, IUsuarioService usuarioService)
        {
            _periodoRepository = periodoRepository;
            _usuarioService = usuarioService;
        }

        /// <summary>
        /// Periods are scoped by company alone; establishment and employee ids are not used, and
        /// the request carries no filter that is read.
        /// </summary>
        public Task<IEnumerable<PeriodoViewModel>> Handle(BuscarPeriodoCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;

            return _periodoRepository.BuscarUltimosPeriodosAsync(empresaId, cancellationToken);
        }

        /// <summary>
        /// Which period counts as current is decided by the repository; its result, null included,
        /// goes back as is.
        /// </summary>
        public Task<PeriodoAtualViewModel> Handle(BuscarPeriodoAtualCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;

            return _periodoRepository.BuscarPeriodoAtual(empresaId, cancellationToken);
        }
    }
}
