namespace Dalririo.Quiosque.Domain.Entidades
{
    public class MovimentoFolhaStatus
    {
        public const string NomeTabela = "FOL244";
        public MovimentoFolha MovimentoFolha { get; }
        public bool Status { get;}
    }
}
