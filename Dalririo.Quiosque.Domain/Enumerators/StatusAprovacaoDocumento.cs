/*
 * Three approval states, each backed by a distinct single-character code.
 */
namespace Dalririo.Quiosque.Domain.Enumerators
{
    public enum StatusAprovacaoDocumento
    {
        Aprovado = 'A',
        Reprovado = 'R',
        Pendente = 'P'
    }
}
