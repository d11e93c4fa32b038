/*
 * Yes/no flag stored as a single-character code, 'S' or 'N'.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum Permissao
    {
        Nao = 'N',
        Sim = 'S'
    }
}
