/*
 * A MediatR request for the totals of one day, plus the view model that renders each total's
 * TimeSpan as hours-and-minutes text.
 */
using System;
using System.Collections.Generic;
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class BuscarTotaisDiaCommand : IRequest<IEnumerable<TotalViewModel>>, IBuscarPorDiaCommand
    {
        public DateTime Dia { get; set; }
    }

    public class TotalViewModel
    {
        public TotalViewModel(string descricao, TimeSpan totalHoras, bool ocorrencia, char tipoSituacao)
        {
            Descricao = descricao;
            // Uses TotalHours rather than Hours, so whole days fold into the hour count: 1 day 2 h
            // 5 min gives "26:05".
            var horas = (int)totalHoras.TotalHours;
            TotalHoras = $"{horas}:{totalHoras.Minutes:00}";
            Ocorrencia = ocorrencia;
            TipoSituacao = tipoSituacao;
        }

        public string Descricao { get; set; }
        public string TotalHoras { get; set; }
        public bool Ocorrencia { get; set; }

        public char TipoSituacao { get; set; }
    }
}
