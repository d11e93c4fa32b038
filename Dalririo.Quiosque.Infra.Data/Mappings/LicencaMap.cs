/*
 * Reads the license record, which has no key, so EF can query it but cannot track, insert or
 * update it; the registration number comes from a decimal column.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class LicencaMap : IEntityTypeConfiguration<Licenca>
    {
        public void Configure(EntityTypeBuilder<Licenca> builder)
        {
            builder.ToTable(Licenca.NomeTabela);

            builder.HasNoKey();

            builder.Property(l => l.LicenciadoPara)
                .HasColumnName("PER_NOME_EMP");

            builder.Property(l => l.NumeroSerie)
                .HasColumnName("PER_NUM_SER");

            builder.Property(l => l.NumeroInscricao)
                .HasColumnName("PER_CNPJ")
                .HasConversion<decimal>(new ValueConverters.LongConverter(null));
        }
    }
}
