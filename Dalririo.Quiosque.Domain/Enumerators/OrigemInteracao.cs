/*
 * Two interaction origins, each backed by a single-character code.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum OrigemInteracao
    {
        RH = 'R',
        Funcionario = 'F'
    }
}
