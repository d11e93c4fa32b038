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
    /// <summary>
    /// Employee lookups return tracked entities, so a later Atualizar and commit writes them back.
    /// </summary>
    internal class FuncionarioRepository : IFuncionarioRepository
    {
        private readonly WpeContext _context;

        public FuncionarioRepository(WpeContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Loads the company too, as sign-in reads its id. When several contracts share the CPF,
        /// the latest admission wins.
        /// </summary>
        public Task<Funcionario> BuscarPorCpfAsync(long cpf, CancellationToken cancellationToken = default)
        {
            return _context.Set<Funcionario>()
                           .Include(f => f.Empresa)
                           .Where(f => f.Cpf == cpf)
                           .OrderByDescending(f => f.DataAdmissao)
                           .FirstOrDefaultAsync(cancellationToken);
        }

        /// <summary>
        /// Matches either e-mail field; the latest admission wins when several match.
        /// </summary>
        public Task<Funcionario> BuscarPorEmailAsync(string email, CancellationToken cancellationToken = default)
        {
            return _context.Set<Funcionario>()
                           .Where(f => f.Contato.Email1 == email || f.Contato.Email2 == email)
                           .OrderByDescending(f => f.DataAdmissao)
                           .FirstOrDefaultAsync(cancellationToken);
        }

        public void Atualizar(Funcionario funcionario)
        {
            _context.Update(funcionario);
        }

        public Task<Funcionario> BuscarAsync(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken)
        {
            return _context.Set<Funcionario>()
                           .FirstOrDefaultAsync(f => f.EmpresaId == empresaId &&
                                                     f.EstabelecimentoId == estabelecimentoId &&
                                                     f.Matricula == funcionarioId, cancellationToken);
        }

        /// <summary>
        /// Department is null when the employee has none. Returns null when the employee is not
        /// found.
        /// </summary>
        public Task<PerfilViewModel> BuscarPerfilAsync(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken)
        {
            return _context.Set<Funcionario>()
                           .AsNoTracking()
                           .Where(f => f.EmpresaId == empresaId &&
                                       f.EstabelecimentoId == estabelecimentoId &&
                                       f.Matricula == funcionarioId)
                           .Select(f => new PerfilViewModel(
                               f.Nome,
                               f.Departamento.Descricao,
                               f.Funcao.Descricao,
                               f.DataAdmissao,
                               f.Pis.ToString(),
                               f.Contato.ToString()))
                           .FirstOrDefaultAsync(cancellationToken);
        }
    }
}
