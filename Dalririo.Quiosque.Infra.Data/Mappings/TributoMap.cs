/*
 * Maps Tributo onto its table, keyed by a single period value stored as a decimal through
 * LongConverter, with five further columns mapped by name alone.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class TributoMap : IEntityTypeConfiguration<Tributo>
    {
        public void Configure(EntityTypeBuilder<Tributo> builder)
        {
            builder.ToTable(Tributo.NomeTabela);

            // Each period value identifies exactly one row.
            builder.HasKey(t => t.PeriodoTributo);

            builder
                .Property(t => t.PeriodoTributo)
                .HasColumnName("TRI_PER_TRI")
                .HasConversion<decimal>(new LongConverter(null));

            // These five columns use no converter, so their property types must match the column
            // types directly; each column name equals its property name.
            builder
                .Property(t => t.TRI_PER_IRF_1)
                .HasColumnName("TRI_PER_IRF_1");

            builder
                .Property(t => t.TRI_PER_IRF_2)
                .HasColumnName("TRI_PER_IRF_2");

            builder
                .Property(t => t.TRI_PER_IRF_3)
                .HasColumnName("TRI_PER_IRF_3");

            builder
                .Property(t => t.TRI_PER_IRF_4)
                .HasColumnName("TRI_PER_IRF_4");

            builder
                .Property(t => t.TRI_PER_IRF_5)
                .HasColumnName("TRI_PER_IRF_5");

        }
    }
}
