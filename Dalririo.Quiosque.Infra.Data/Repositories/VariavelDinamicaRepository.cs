/*
 * Looks up a company's dynamic variable by name and returns just its value wrapped in a view
 * model.
 */
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    internal class VariavelDinamicaRepository : IVariavelDinamicaRepository
    {
        private readonly WpeContext _context;

        public VariavelDinamicaRepository(WpeContext wpeContext)
        {
            _context = wpeContext;
        }

        /// <summary>
        /// Null when the company has no variable with exactly that name; if several match, no
        /// ordering decides which one is returned.
        /// </summary>
        public async Task<VariavelDinamicaViewModel> BuscarVariavelAsync(long empresaId, string nomeVariavel, CancellationToken cancellationToken = default)
        {
            return await _context.Set<VariavelDinamica>()
                                 .Where(v => v.EmpresaId == empresaId && v.Nome == nomeVariavel)
                                 .Select(v => new VariavelDinamicaViewModel(v.Valor))
                                 .FirstOrDefaultAsync(cancellationToken);
        }
    }
}
