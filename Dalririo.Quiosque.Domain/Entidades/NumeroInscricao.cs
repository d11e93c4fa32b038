/*
 * Registration number with a type code, formatted according to that type.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class NumeroInscricao
    {
        public int TipoInscricao { get; }
        public long Numero { get; }

        public override string ToString()
        {
            // Type 1 uses the 14-digit mask, for example "12.345.678/0001-90"; any other type uses
            // the 11-digit mask.
            if (TipoInscricao == 1) //CNPJ
                return Numero.ToString(@"00\.000\.000\/0000\-00");
            else //CPF
                return Numero.ToString(@"000\.000\.000\-00");
        }
    }
}
