/*
 * Company-level variable stored as a name and a string value.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class VariavelDinamica
    {
        public const string NomeTabela = "APO108";
        public long EmpresaId { get; }
        public string Nome { get; }
        public string Valor { get; }
    }
}
