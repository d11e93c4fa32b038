/*
 * Employee justification for a date and hour, with the moment the employee registered it and
 * optional supervisor and HR notes.
 */
using Dalririo.Quiosque.Domain.Enumerators;
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Justificativa
    {
        public const string NomeTabela = "APO223";
        /// <summary>
        /// Getter-only with an initial value, so every instance of this class reports Pendente.
        /// </summary>
        public StatusJustificativa Status { get; } = StatusJustificativa.Pendente;

        /// <summary>
        /// Data keeps the full dataHora including the time, and Hora holds its time of day; the
        /// registration stamp comes from the clock, not from dataHora.
        /// </summary>
        public Justificativa(Funcionario funcionario, DateTime dataHora, string descricao, TipoJustificativa tipo)
        {
            Funcionario = funcionario;
            Data = dataHora;
            Hora = dataHora.TimeOfDay;
            Descricao = descricao;
            Tipo = tipo;
            DataRegistroFuncionario = DateTime.Now;
            HoraRegistroFuncionario = DataRegistroFuncionario.TimeOfDay;
        }

        Justificativa()
        {
        }

        public long Id { get; init; }
        public Funcionario Funcionario { get; }
        public DateTime Data { get; private set; }
        public TimeSpan Hora { get; private set; }
        public string Descricao { get; private set; }
        public TipoJustificativa Tipo { get; private set; }
        public DateTime DataRegistroFuncionario { get; private set; }
        public TimeSpan HoraRegistroFuncionario { get; private set; }
        /// <summary>
        /// These four have private setters that no method of this class assigns.
        /// </summary>
        public string? DescricaoSupervisor { get; private set; }
        public string? DescricaoRh { get; private set; }
        public string? NomeSupervisor { get; private set; }
        public string? NomeRh { get; private set; }

        /// <summary>
        /// Keeps Data and Hora but refreshes the registration stamp to the current time.
        /// </summary>
        public void Editar(string descricao, TipoJustificativa tipo)
        {
            Descricao = descricao;
            Tipo = tipo;
            DataRegistroFuncionario = DateTime.Now;
            HoraRegistroFuncionario = DataRegistroFuncionario.TimeOfDay;
        }
    }
}
