/*
 * Four location kinds; Secao uses 'E' and Sit uses 'T'.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum TipoLocal
    {
        Setor = 'S',
        Secao = 'E',
        Departamento = 'D',
        Sit = 'T'
    }
}
