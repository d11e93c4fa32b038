/*
 * Maps the Horario entity to its table, keyed per company, and folds its eight time slots into the
 * same row through an owned type. Each key column and each slot goes through a converter to a
 * decimal column, so the database holds numbers while the domain keeps longs and times.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class HorarioMap : IEntityTypeConfiguration<Horario>
    {
        public void Configure(EntityTypeBuilder<Horario> builder)
        {
            builder.ToTable(Horario.NomeTabela);

            // Id is unique only within a company: two companies can both have schedule 1, so every
            // lookup needs both values.
            builder.HasKey(h => new { h.EmpresaId, h.Id });

            builder.Property(h => h.EmpresaId)
                .HasColumnName("HOR_COD_EMP")
                .HasConversion<decimal>(new ValueConverters.LongConverter(null));

            builder.Property(h => h.Id)
                .HasColumnName("HOR_COD_HOR")
                .HasConversion<decimal>(new ValueConverters.LongConverter(null));

            builder.Property(h => h.Descricao)
                .HasColumnName("HOR_DES_HOR");

            // Horarios has no key or table of its own; as an owned type its eight slots are read
            // and written with the owning Horario row, and columns HOR_HOR_1 to HOR_HOR_8 follow
            // slot order.
            builder.OwnsOne(h => h.Horarios, b =>
            {
                b.Property(h => h.Horario1)
                    .HasColumnName("HOR_HOR_1")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario2)
                    .HasColumnName("HOR_HOR_2")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario3)
                    .HasColumnName("HOR_HOR_3")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario4)
                    .HasColumnName("HOR_HOR_4")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario5)
                    .HasColumnName("HOR_HOR_5")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario6)
                    .HasColumnName("HOR_HOR_6")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario7)
                    .HasColumnName("HOR_HOR_7")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
                b.Property(h => h.Horario8)
                    .HasColumnName("HOR_HOR_8")
                    .HasConversion<decimal>(new ValueConverters.TimeConverter(null));
            });
        }
    }
}
