/*
 * Builds an hour-bank statement for the current user's company, establishment and employee over
 * the period given in the request. A dynamic company variable is read first, and unless its value
 * is "S" the handler returns a single zero-balance row without touching the period or movements.
 * Otherwise the first row carries the balance brought in before the period start, and one further
 * row per date sums that day's credits and debits. Each of those rows also carries the running
 * balance, which starts from the opening balance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using MediatR;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class BancoHorasHandler : IRequestHandler<BuscarBancoHorasCommand, IEnumerable<BancoHorasViewModel>>
    {
        private readonly IUsuarioService _usuarioService;
        private readonly IPeriodoRepository _periodoRepository;
        private readonly IMovimentoBancoHorasRepository _movimentoBancoHorasRepository;
        private readonly IVariavelDinamicaRepository _variavelDinamicaRepository;
        
        public BancoHorasHandler(
            IUsuarioService usuarioService, 
            IPeriodoRepository periodoRepository, 
            IMovimentoBancoHorasRepository movimentoBancoHorasRepository, 
            IVariavelDinamicaRepository variavelDinamicaRepository
        )
        {
            _usuarioService = usuarioService;
            _periodoRepository = periodoRepository;
            _movimentoBancoHorasRepository = movimentoBancoHorasRepository;
            _variavelDinamicaRepository = variavelDinamicaRepository;
        }

        public async Task<IEnumerable<BancoHorasViewModel>> Handle(BuscarBancoHorasCommand request, CancellationToken cancellationToken)
        {
            // The company, establishment and employee ids come from the user service, and only the
            // period id comes from the request.
            var empresaId = _usuarioService.EmpresaId;
            
            // When the statement is not allowed, the zero-balance list built by
            // ConsultaNaoPermitida is returned as is; otherwise that list is discarded and
            // replaced below.
            var (consultaNaoPermitida, viewModel) = await ConsultaNaoPermitida(empresaId, cancellationToken);
            if (consultaNaoPermitida)
                return viewModel;

            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            var periodo = await _periodoRepository.BuscarPorIdAsync(empresaId, request.PeriodoId, cancellationToken);
            // A missing period raises an error instead of giving an empty statement.
            if (periodo == null)
                throw new InvalidOperationException(string.Format(Strings.P1_NaoEncontrado, Strings.Periodo));
            
            var saldoAnterior =
                await _movimentoBancoHorasRepository.BuscarSaldoAnterior(empresaId,
                    estabelecimentoId, funcionarioId, periodo.DataInicio, cancellationToken);
            
            // This first row has no date, credit or debit, only the balance carried in before the
            // period start.
            viewModel = new List<BancoHorasViewModel>
            {
                new ()
                {
                    Saldo = saldoAnterior.TotalMinutes.ToHoursAndMinutes()
                }
            };
            
            var movimentos = await _movimentoBancoHorasRepository.BuscarMovimentosPeriodo(empresaId,
                estabelecimentoId, funcionarioId, periodo.DataInicio, periodo.DataFim, cancellationToken);
            
            var saldoPeriodo = saldoAnterior.TotalMinutes;
            
            // Rows come out in the order each date first appears in the repository's result, and
            // the running balance is accumulated in that same order.
            foreach (var movimentosPeriodo in movimentos.GroupBy(m => m.Data))
            {
                var (creditoTotal, debitoTotal) = movimentosPeriodo
                    .Aggregate((credito: 0.0, debito: 0.0), (total, movimento) =>
                    {
                        // Positive times count as credit, while zero and negative times go to
                        // debit, so debitoTotal is zero or negative and adding it lowers the
                        // balance. With an opening 60 minutes and +30 and -45 on one day, the row
                        // shows credit "0:30", debit "-0:45" and balance "0:45".
                        if (movimento.Tempo > TimeSpan.Zero)
                            total.credito += movimento.Tempo.TotalMinutes;
                        else
                            total.debito += movimento.Tempo.TotalMinutes;

                        return total;
                    });

                saldoPeriodo += creditoTotal + debitoTotal;
                
                viewModel.Add(new ()
                {
                    Data = movimentosPeriodo.Key,
                    Credito = creditoTotal.ToHoursAndMinutes(),
                    Debito = debitoTotal.ToHoursAndMinutes(),
                    Saldo = saldoPeriodo.ToHoursAndMinutes()
                });
            }

            return viewModel;
        }

        private async Task<(bool, List<BancoHorasViewModel>)> ConsultaNaoPermitida(
            long empresaId, 
            CancellationToken cancellationToken
        )
        {
            // If the variable is missing, ?. yields null, which also differs from "S" and so
            // blocks the statement.
            var extratoBancoHoras = (await _variavelDinamicaRepository
                .BuscarVariavelAsync(empresaId, "QUIOSQUE_EXTRATOBANCOHORAS", cancellationToken))?
                .ValorVariavel;
            
            var viewModel =
                new List<BancoHorasViewModel>
                {
                    new ()
                    {
                        Saldo = TimeSpan.Zero.ToHoursAndMinutes()
                    }
                };

            // The flag is true when the statement is blocked; the list holds one row with balance
            // "0:00".
            return (extratoBancoHoras != "S", viewModel);
        }
    }
}
