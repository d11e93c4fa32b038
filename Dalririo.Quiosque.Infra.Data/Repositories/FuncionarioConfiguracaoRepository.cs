/*
 * Reads an employee's UtilizaColetorVirtualWeb and UtilizaAplicativo flags from
 * FuncionarioConfiguracao, finding the employee by company, establishment and Matricula.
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
    internal class FuncionarioConfiguracaoRepository : IFuncionarioConfiguracaoRepository
    {
        private readonly WpeContext _context;

        public FuncionarioConfiguracaoRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// An employee without a settings row gets both flags as '\0', which the permission check
        /// refuses.
        /// </summary>
        public async Task<FuncionarioConfiguracaoViewModel> BuscarPermissoesAsync(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken)
        {
            // The projection reads just the two flag columns, so no entity is loaded or tracked.
            var configuracao = await _context.Set<FuncionarioConfiguracao>()
                                             .Where(c => c.Funcionario.EmpresaId == empresaId &&
                                                         c.Funcionario.EstabelecimentoId == estabelecimentoId &&
                                                         c.Funcionario.Matricula == funcionarioId)
                                             .Select(c => new FuncionarioConfiguracaoViewModel(c.UtilizaColetorVirtualWeb, c.UtilizaAplicativo))
                                             .FirstOrDefaultAsync(cancellationToken);

            // Never null: a missing row becomes the default-flag object, so callers need no null
            // check.
            return configuracao ?? new FuncionarioConfiguracaoViewModel(default, default);
        }
    }
}
