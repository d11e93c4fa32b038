/*
 * Justification storage for one employee. It offers a paged search over a date range, an unpaged
 * list for one day, lookups by id as entity or view model, and add, update and delete operations.
 * Every method takes the empresaId, estabelecimentoId and funcionarioId triple.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Entidades;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Interfaces.Repositories
{
    public interface IJustificativaRepository
    {
        /// <summary>
        /// The date range comes as separate arguments alongside the command, and the result is a
        /// ListaPaginada page.
        /// </summary>
        Task<ListaPaginada<JustificativaViewModel>> BuscarJustificativas(long empresaId,
                                                        long estabelecimentoId,
                                                        long funcionarioId, 
                                                        DateTime dataInicio, 
                                                        DateTime dataFim, 
                                                        BuscarJustificativasCommand command,
                                                        CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns a plain list for a single day, with no paging, unlike BuscarJustificativas.
        /// </summary>
        Task<List<JustificativaViewModel>> BuscarJustificativasDia(long empresaId,
                                                      long estabelecimentoId,
                                                      long funcionarioId, 
                                                      DateTime dia, 
                                                      CancellationToken cancellationToken = default);

        /// <summary>
        /// The write methods return void and take no token, unlike the reads.
        /// </summary>
        void Adicionar(Justificativa justificativa);
        void Atualizar(Justificativa justificativa);
        void Apagar(Justificativa justificativa);

        /// <summary>
        /// BuscarPorId yields the Justificativa entity that the write methods take, while
        /// BuscarJustificativaViewModel yields a view model for the same id.
        /// </summary>
        Task<Justificativa> BuscarPorId(long empresaId, long estabelecimentoId, long funcionarioId, long id, CancellationToken cancellationToken);

        Task<JustificativaViewModel> BuscarJustificativaViewModel(long empresaId, long estabelecimentoId, long funcionarioId, long id, CancellationToken cancellationToken);
    }
}
