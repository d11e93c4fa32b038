/*
 * Notification for an employee with title, text, creation time, optional read time and a status
 * flag.
 */
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Notificacao
    {
        public const string NomeTabela = "NOTIFICACAO";
        public int Id { get; }
        public Funcionario Funcionario { get; }
        public string Titulo { get; }
        public string Descricao { get; }
        public DateTime DataHoraCadastro { get; }
        public DateTime? DataHoraLeitura { get; }
        public bool Status { get; private set; }

        /// <summary>
        /// Toggles the flag, so two calls restore the original value; DataHoraLeitura is left
        /// untouched.
        /// </summary>
        public void AlterarStatus()
        {
            Status = !Status;
        }
    }
}
