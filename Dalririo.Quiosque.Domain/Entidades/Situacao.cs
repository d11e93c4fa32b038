/*
 * Movement situation with description, type and two flags: whether it emits an occurrence and
 * whether it counts toward the time card totals.
 */
using Dalririo.Quiosque.Domain.Enumerators;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Situacao
    {
        public const string NomeTabela = "APO002";
        public long Id { get; }
        public string Descricao { get; }
        public bool EmiteOcorrencia { get; }
        /// <summary>
        /// Totaliza Cartao Ponto
        /// </summary>
        public bool TotalizaCartaoPonto { get; }
        public TipoSituacao TipoSituacao { get; }
    }
}
