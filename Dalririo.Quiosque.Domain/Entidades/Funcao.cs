/*
 * Job function carrying code, sequence, description and a CodigoCbo2000 and SequenciaCbo2000 pair.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Funcao
    {
        public const string NomeTabela = "FOL007";
        public long Codigo { get; }
        public int Sequencia { get; }
        public long CodigoCbo2000 { get; }
        public int SequenciaCbo2000 { get; }
        public string Descricao { get; }

        /// <summary>
        /// Formata os atributos "..." para exibição
        /// </summary>
        /// <returns>14781-40</returns>
        public override string ToString()
        {
            // Shows only the Cbo2000 pair, zero-padded to five and two digits: 512 and 3 give
            // "00512-03".
            return string.Format("{0:00000}-{1:00}", CodigoCbo2000, SequenciaCbo2000);
        }
    }
}
