using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.ValueGeneration;
using System.Linq;

namespace Dalririo.Quiosque.Infra.Data
{
    /// <summary>
    /// Builds Justificativa ids from the current maximum in the database.
    /// </summary>
    public class JustificativaIdValueGenerator : ValueGenerator<long>
    {
        /// <summary>
        /// The value is final and is written to the database as is.
        /// </summary>
        public override bool GeneratesTemporaryValues { get => false; }

        public override long Next(EntityEntry entry)
        {
            // Max is null on an empty table, so the first id is 1. For example, with a maximum of
            // 41 the next id is 42.
            var sequencia = entry.Context.Set<Justificativa>().Max(p => (long?)p.Id) + 1;
            return sequencia ?? 1;
        }
    }
}
