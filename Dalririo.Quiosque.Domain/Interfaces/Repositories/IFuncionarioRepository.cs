/*
 * Finds a Funcionario by CPF, by email or by the three-part id, saves changes to it, and reads a
 * profile view for it.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IFuncionarioRepository
    {
        /// <summary>
        /// CPF is passed as a long, so leading zeros are not part of the value; lookups compare
        /// numbers, not text.
        /// </summary>
        Task<Funcionario> BuscarPorCpfAsync(long cpf, CancellationToken cancellationToken = default);
        Task<Funcionario> BuscarPorEmailAsync(string email, CancellationToken cancellationToken = default);
        void Atualizar(Funcionario funcionario);

        /// <summary>
        /// The full-id lookups here require a token, whereas the CPF and email lookups default
        /// theirs.
        /// </summary>
        Task<Funcionario> BuscarAsync(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken);

        Task<PerfilViewModel> BuscarPerfilAsync(long empresaId, long estabelecimentoId, long funcionarioId, CancellationToken cancellationToken);
    }
}
