using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.ValueGeneration;
using System;
using System.Linq;

namespace Dalririo.Quiosque.Infra.Data
{
    /// <summary>
    /// Builds Justificativa ids from the current maximum in the database, past the last id
    /// already handed out.
    /// </summary>
    public class JustificativaIdValueGenerator : ValueGenerator<long>
    {
        private static readonly object _trava = new();
        private static long _ultimaSequencia;

        /// <summary>
        /// The value is final and is written to the database as is.
        /// </summary>
        public override bool GeneratesTemporaryValues { get => false; }

        public override long Next(EntityEntry entry)
        {
            // Max is null on an empty table, so the first id is 1. For example, with a maximum of
            // 41 the next id is 42, or 43 when 42 was already handed out and is not saved yet.
            lock (_trava)
            {
                var sequencia = entry.Context.Set<Justificativa>().Max(p => (long?)p.Id) + 1;
                _ultimaSequencia = Math.Max(sequencia ?? 1, _ultimaSequencia + 1);
                return _ultimaSequencia;
            }
        }
    }
}
