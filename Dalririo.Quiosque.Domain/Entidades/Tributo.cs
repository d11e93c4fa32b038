/*
 * Tax table for a period with five IRRF values and a lookup that maps a band number to one of
 * them.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public sealed class Tributo
    {
        public const string NomeTabela = "FOL003";
        public long PeriodoTributo { get; }
        /// <summary>
        /// Tabela Progressiva IRRF 3º Faixa
        /// </summary>
        public decimal TRI_PER_IRF_1 { get; }
        /// <summary>
        /// Tabela Progressiva IRRF 1º Faixa
        /// </summary>
        public decimal TRI_PER_IRF_2 { get; }
        /// <summary>
        /// Tabela Progressiva IRRF 2º Faixa
        /// </summary>
        public decimal TRI_PER_IRF_3 { get; }
        /// <summary>
        /// Tabela Progressiva IRRF 4º Faixa
        /// </summary>
        public decimal TRI_PER_IRF_4 { get; }
        /// <summary>
        /// Tabela Progressiva IRRF 5º Faixa
        /// </summary>
        public decimal TRI_PER_IRF_5 { get; }

        /// <summary>
        /// 1 - 3º Faixa
        /// 2 - 1º Faixa
        /// 3 - 2º Faixa
        /// 4 - 4º Faixa
        /// 5 - 5º Faixa
        /// </summary>
        /// <param name="faixa"></param>
        /// <returns></returns>
        public decimal RetornarTributoPorFaixa(decimal faixa)
        {
            // A switch on a decimal compares values, so 2 and 2.00 both hit case 2; anything
            // outside 2 to 5, such as 0, 6 or 2.5, falls to default.
            switch(faixa)
            {
                case 2:
                    return this.TRI_PER_IRF_2;
                case 3:
                    return this.TRI_PER_IRF_3;
                case 4:
                    return this.TRI_PER_IRF_4;
                case 5:
                    return this.TRI_PER_IRF_5;
                default:
                    // No band number ever throws; every unmatched value returns the same
                    // TRI_PER_IRF_1 as band 1.
                    return this.TRI_PER_IRF_1;
            }
        }
    }
}
