/*
 * Abstract base for Departamento, Setor and Secao, which add nothing of their own and so share
 * company, code, description and the table constant.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public abstract class Local
    {
        public const string NomeTabela = "FOL105";
        public long EmpresaId { get;}
        public long Codigo { get;}
        public string Descricao { get; }
    }

    public class Departamento : Local
    {

    }
    public class Setor : Local
    {

    }
    public class Secao : Local
    {

    }
}
