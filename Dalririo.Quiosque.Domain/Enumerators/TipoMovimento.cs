/*
 * Integer codes rather than chars. None is 0, and the values jump from 4 to 21.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum TipoMovimento
    {
        None = 0,
        Folha = 1,
        Adiantamento = 2,
        PrimeiraParcelaDecimoTerceiro = 3,
        SegundaParcelaDecimoTerceiro = 4,
        FolhaComplementar = 21,
        DistribuicaoLucros = 22
    }
}
