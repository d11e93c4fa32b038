/*
 * Reads licence details from the Licenca table and projects them into a LicencaViewModel holding
 * only the inscription number, the licensee and the serial number.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Dalririo.Quiosque.Domain.Contexts;
using Dalririo.Quiosque.Domain.DTO.Licenca;
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Interfaces.Repositories;
using Microsoft.EntityFrameworkCore;

namespace Dalririo.Quiosque.Infra.Data.Repositories
{
    internal class LicencaRepository : ILicencaRepository
    {
        private readonly WpeContext _context;

        public LicencaRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Takes the first row with no filter or ordering, so which row comes back is not fixed if
        /// the table holds several. Yields null when the table is empty.
        /// </summary>
        public Task<LicencaViewModel> BuscarAsync(CancellationToken cancellationToken)
        {
            return _context.Set<Licenca>()
                .Select(l => new LicencaViewModel
                {
                    NumeroInscricao = l.NumeroInscricao,
                    LicenciadoPara = l.LicenciadoPara,
                    NumeroSerie = l.NumeroSerie,
                })
                .FirstOrDefaultAsync(cancellationToken);
        }
    }
}
