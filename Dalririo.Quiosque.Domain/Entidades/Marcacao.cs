/*
 * Clock marking for an employee; the constructors split a timestamp into date and time, while the
 * origin and movement codes are fixed.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Marcacao
    {
        public const string NomeTabela = "APO216";

        /// <summary>
        /// Fixed character codes, set by initializers and never changed by this class.
        /// </summary>
        public char OrigemBatida { get; } = 'Q';

        public char OrigemMovimento { get; } = 'Q';

        public char TipoMovimento { get; } = 'P';

        public string Geolocalizacao { get; init; } = string.Empty;

        public string Gmt { get; init; } = string.Empty;

        public Marcacao(Funcionario funcionario, DateTime dataHora)
        {
            Funcionario = funcionario;
            // Data drops the time: a marking at 07:58:30 stores midnight of that day in Data and
            // 07:58:30 in Hora.
            Data = dataHora.Date;
            Hora = dataHora.TimeOfDay;
        }

        /// <summary>
        /// Stamps the marking with the current local time.
        /// </summary>
        public Marcacao(Funcionario funcionario) : this(funcionario, DateTime.Now)
        {

        }

        Marcacao()
        {

        }

        public Funcionario Funcionario { get; }
        public long FuncaoRelogio { get; }
        public long SequenciaMovimento { get; }
        public bool Coletada { get; }
        public bool Alocada { get; }
        public DateTime Data { get; private set; }
        public TimeSpan Hora { get; private set; }
        public long Cracha { get; set; }
        public long NumeroFabricacaoRelogio { get; set; }

        /// <summary>
        /// Numero Sequencial do Relogio
        /// </summary>
        public long Nsr { get;  set; }
    }
}
