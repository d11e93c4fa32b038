/*
 * Plain integers 1 to 5 rather than char codes, with no member for zero.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum StatusCartaoPonto
    {
        Normal = 1,
        Ocorrencia = 2,
        JustificativaAprovada = 3,
        JustificativaReprovada = 4,
        JustificativaPendente = 5
    }
}
