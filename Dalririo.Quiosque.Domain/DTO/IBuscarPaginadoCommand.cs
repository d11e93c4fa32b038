/*
 * Read-only page number and page size shared by paged query commands.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public interface IBuscarPaginadoCommand
    {
        int Pagina { get; }
        int TamanhoPagina { get; }
    }
}
