/*
 * Pages an EF Core query: Pagina is 1-based, so page 3 with TamanhoPagina 20 skips 40 rows and
 * takes 20. TotalItems comes from a second count over the whole unpaged query.
 */
using Dalririo.Quiosque.Domain.DTO;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data
{
    public static class QueryExtensions
    {
        public static async Task<ListaPaginada<T>> ToListaPaginadaAsync<T>(this IQueryable<T> query, IBuscarPaginadoCommand command, CancellationToken cancellationToken) where T : class
        {
            var retorno = new ListaPaginada<T>
            {
                Items = await query.Skip((command.Pagina - 1) * command.TamanhoPagina).Take(command.TamanhoPagina).ToListAsync(cancellationToken)
            };

            retorno.TotalItems = await query.LongCountAsync(cancellationToken);

            return retorno;
        }
    }
}
