/*
 * Builds the time card for the current user's employee, with one row for every calendar day of the
 * requested period. Day statuses and the fixed Saturday and Sunday schedules are loaded once up
 * front. Each day is then matched to its status record. Matched days show the schedule, the
 * formatted punches and a status worked out from occurrences and justifications. Days without a
 * record show a not-processed text, or the fixed weekend schedule if they fall on a Saturday or
 * Sunday.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Dalririo.Quiosque.Domain.Interfaces.Services;
using Dalririo.Quiosque.Domain.Resources;
using MediatR;

namespace Dalririo.Quiosque.Domain.Handlers
{
    public class CartaoPontoHandler : IRequestHandler<BuscarCartaoPontoCommand, IEnumerable<CartaoPontoViewModel>>
    {
        private readonly IStatusDiaRepository _statusDiaRepository;
        private readonly IPeriodoRepository _periodoRepository;
        private readonly IHorarioRepository _horarioRepository;
        private readonly IUsuarioService _usuarioService;
        
        public CartaoPontoHandler(
            IStatusDiaRepository statusDiaRepository, 
            IPeriodoRepository periodoRepository,
            IHorarioRepository horarioRepository,
            IUsuarioService usuarioService)
        {
            _statusDiaRepository = statusDiaRepository;
            _periodoRepository = periodoRepository;
            _horarioRepository = horarioRepository;
            _usuarioService = usuarioService;
        }

        public async Task<IEnumerable<CartaoPontoViewModel>> Handle(
            BuscarCartaoPontoCommand request,
            CancellationToken cancellationToken)
        {
            var empresaId = _usuarioService.EmpresaId;
            var estabelecimentoId = _usuarioService.EstabelecimentoId;
            var funcionarioId = _usuarioService.FuncionarioId;

            var periodo = await _periodoRepository.BuscarPorIdAsync(empresaId, request.PeriodoId, cancellationToken);
            if(periodo == null)
                throw new InvalidOperationException(string.Format(Strings.P1_NaoEncontrado, Strings.Periodo));
            
            var statusDias = await _statusDiaRepository.BuscarStatusDiasAsync(empresaId, estabelecimentoId,
                funcionarioId,
                periodo.DataInicio, periodo.DataFim, cancellationToken);
            
            //Fixo para fazer o de e para de Sabado e Domingo
            var horariosSabadoDomingo = await _horarioRepository.BuscarHorariosSabadoDomingo(empresaId, cancellationToken);

            // The day count includes both ends: a period from the 1st to the 31st spans 30 days,
            // and the + 1 makes 31 rows. The query is deferred, so the rows are built only when
            // the caller enumerates the result, and again on each enumeration.
            var viewModel = Enumerable
                .Range(0, (int)Math.Abs((periodo.DataFim - periodo.DataInicio).TotalDays + 1))
                .Select(i => periodo.DataInicio.AddDays(i))
                .Select(data =>
                {
                    // Dates are matched by exact DateTime equality, so the time parts must agree
                    // as well. If several records share a date, the first one wins.
                    var movimentoExistente = statusDias.FirstOrDefault(s => s.DataMovimento == data);
                    if(movimentoExistente == null)
                    {
                        var viewModelNulo = new CartaoPontoViewModel
                        {
                            Data = data,
                            Horario = Strings.NaoProcessado
                        };
                        // Weekdays without a record keep the not-processed text. On weekends,
                        // Single throws if the wanted id is absent or appears twice, and because
                        // of deferral that exception surfaces during enumeration.
                        switch (data.DayOfWeek)
                        {
                            case DayOfWeek.Sunday:
                                viewModelNulo.Horario = horariosSabadoDomingo.Single(h => h.Id == 952).ToString();
                                break;
                            case DayOfWeek.Saturday:
                                viewModelNulo.Horario = horariosSabadoDomingo.Single(h => h.Id == 951).ToString();
                                break;
                        }
                        return viewModelNulo;
                    }

                    return new CartaoPontoViewModel
                    {
                        Data = movimentoExistente.DataMovimento,
                        Horario = movimentoExistente.Horario.ToString(),
                        Status = FormatarStatus(movimentoExistente),
                        Marcacoes = FormatarMarcacoes(movimentoExistente)
                    };
                });
            
            return viewModel;
        }
        
        private static string FormatarMarcacoes(StatusDia statusDia)
        {
            // Punches are joined by single spaces, and a non-blank holiday description, when
            // present, is added after them.
            var marcacoes = statusDia.Batidas.Select(b => b.ToString());
            
            if(!string.IsNullOrWhiteSpace(statusDia.DescricaoFeriado))
                marcacoes = marcacoes.Append(statusDia.DescricaoFeriado);

            return String.Join(' ', marcacoes);
        }

        private static StatusCartaoPonto FormatarStatus(StatusDia statusDia)
        {
            // Checks run in a fixed order. A day with no occurrence-emitting movement, or one
            // already conferred, is Normal. An occurrence with no justifications stays Ocorrencia.
            var existeOcorrenciaNaoAbonavel = statusDia.Movimentos.Any(m => m.Situacao.EmiteOcorrencia);
            if(!existeOcorrenciaNaoAbonavel)
                return StatusCartaoPonto.Normal;
            
            if (statusDia.Status == StatusDiaEnum.Conferido)
                return StatusCartaoPonto.Normal;
            
            if (statusDia.Justificativas.Count <= 0)
                return StatusCartaoPonto.Ocorrencia;

            // A rejection outranks a pending justification: one rejected and one pending give
            // JustificativaReprovada. Only when none is rejected or pending is the status
            // approved.
            if (statusDia.Justificativas.Any(j => j.Status == StatusJustificativa.Rejeitada))
                return StatusCartaoPonto.JustificativaReprovada;
            
            if (statusDia.Justificativas.Any(j => j.Status == StatusJustificativa.Pendente))
                return StatusCartaoPonto.JustificativaPendente;
            
            return StatusCartaoPonto.JustificativaAprovada;
        }
    }
}
