/*
 * Builds hour totals for the logged-in employee, either over a chosen period or for a single day.
 * Both handlers load Movimento records for the employee's company, establishment and id within a
 * date range and pass them to SelectToTotalViewModel. That method groups the records by situation,
 * keeps only situations that count toward the time card, and sums their hours per situation. The
 * period handler also cuts the range at the present moment, so a running period is totalled only
 * up to now.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using MediatR;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Resources;
using Dalririo.Quiosque.Domain.Interfaces;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using System.Security.Cryptography;
using Microsoft.Extensions.DependencyInjection;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class TotalHandler : IRequestHandler<BuscarTotaisCommand, IEnumerable<TotalViewModel>>,
                                IRequestHandler<BuscarTotaisDiaCommand, IEnumerable<TotalViewModel>>
    {
        private readonly IMovimentoRepository _movimentoRepository;
        private readonly IPeriodoRepository _periodoRepository;
        private readonly IUsuarioService _usuarioService;

        public TotalHandler(IMovimentoRepository movimentoRepository, IPeriodoRepository periodoRepository, IUsuarioService usuarioService)
        {
            _movimentoRepository = movimentoRepository;
            _periodoRepository = periodoRepository;
            _usuarioService = usuarioService;
        }

        /// <summary>
        /// The period is looked up by company and the requested id; a missing period raises
        /// InvalidOperationException, not NotFoundException.
        /// </summary>
        public async Task<IEnumerable<TotalViewModel>> Handle(BuscarTotaisCommand request, CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            var periodo = await _periodoRepository.BuscarPorIdAsync(empresaId, request.PeriodoId, cancellationToken);
            if (periodo == null)
                throw new InvalidOperationException(string.Format(Strings.P1_NaoEncontrado, Strings.Periodo));

            // The end is clamped to now: for a period ending on the 31st queried on the 15th,
            // movements are read only up to the current time on the 15th.
            var dataFim = periodo.DataFim < DateTime.Now ? periodo.DataFim : DateTime.Now;
            var movimentos = await _movimentoRepository.BuscarMovimentosPeriodo(empresaId, estabelecimentoId, funcionarioId, periodo.DataInicio, dataFim, cancellationToken);

            return SelectToTotalViewModel(movimentos);
        }

        public async Task<IEnumerable<TotalViewModel>> Handle(BuscarTotaisDiaCommand request, CancellationToken cancellationToken)
        {
            long empresaId = _usuarioService.EmpresaId;
            long estabelecimentoId = _usuarioService.EstabelecimentoId;
            long funcionarioId = _usuarioService.FuncionarioId;

            // The same day is passed as both start and end; how that range covers the day is left
            // to the repository.
            var movimentos = await _movimentoRepository.BuscarMovimentosPeriodo(empresaId, estabelecimentoId, funcionarioId, request.Dia, request.Dia, cancellationToken);

            return SelectToTotalViewModel(movimentos);
        }

        /// <summary>
        /// Groups are ordered by situation Id and each becomes one total; null Horas count as zero,
        /// so 90 and 30 minutes in one situation give a TotalHoras of 2 hours.
        /// </summary>
        private static IEnumerable<TotalViewModel> SelectToTotalViewModel(IEnumerable<Movimento> movimentos)
        {
            // Extrair apenas as situações da tabela genérica Movimentos.
            return movimentos.GroupBy(m => m.Situacao)
                             .Where(g => g.Key.TotalizaCartaoPonto)
                             .OrderBy(g => g.Key.Id)
                             .Select(g => new TotalViewModel(descricao: g.Key.Descricao,
                                                             totalHoras: TimeSpan.FromMinutes(g.Sum(m => m.Horas.GetValueOrDefault().TotalMinutes)),
                                                             ocorrencia: g.Key.EmiteOcorrencia,
                                                             tipoSituacao: (char)g.Key.TipoSituacao));
        }
    }
}
