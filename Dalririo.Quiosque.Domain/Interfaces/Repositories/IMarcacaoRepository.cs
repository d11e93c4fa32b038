/*
 * Reads an employee's marks for one day as view models, stores a new Marcacao, and answers whether
 * a mark exists at a given DateTime.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IMarcacaoRepository
    {
        Task<List<MarcacaoViewModel>> BuscarMarcacoesDia(long empresaId, long estabelecimentoId, long funcionarioId, 
                                                        DateTime dia, 
                                                        CancellationToken cancellationToken);
        void Adicionar(Marcacao marcacao);

        /// <summary>
        /// Returns a bool for the given DateTime, scoped by the same three ids as the day query.
        /// </summary>
        Task<bool> ValidarMarcacaoExistenteAsync(long empresaId, long estabelecimentoId, long funcionarioId, DateTime dataHora, CancellationToken cancellationToken);
    }
}
