/*
 * Maps departments, sections and sectors into one table, told apart by a one-character type code.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class LocalMap : IEntityTypeConfiguration<Local>
    {
        public void Configure(EntityTypeBuilder<Local> builder)
        {
            builder.ToTable(Local.NomeTabela);

            const string TIPO = "Tipo";

            // With IsComplete(false), queries on Local filter to the codes 'D', 'E' and 'S', so
            // rows with any other code are not loaded.
            builder
                .HasDiscriminator<char>(TIPO)
                .HasValue<Departamento>('D')
                .HasValue<Secao>('E')
                .HasValue<Setor>('S')
                .IsComplete(false);

            builder.Property(l => l.EmpresaId)
                .HasColumnName("LOC_COD_EMP")
                .HasConversion<decimal>(new ValueConverters.LongConverter(null));

            builder.Property(TIPO)
                .HasColumnName("LOC_TPO_LOC");

            builder.Property(l => l.Codigo)
                .HasColumnName("LOC_COD_LOC");

            // The type code is part of the key, yet the alternate key still makes Codigo unique
            // per company across all three kinds.
            builder.HasKey(nameof(Local.EmpresaId), TIPO, nameof(Local.Codigo));
            builder.HasAlternateKey(l => new { l.EmpresaId, l.Codigo });

            builder.Property(l => l.Descricao)
                .HasColumnName("LOC_DES_LOC");
        }
    }
}
