/*
 * Maps Situacao to its table, keyed by Id, and stores its two flags and its type as single
 * characters.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class SituacaoMap : IEntityTypeConfiguration<Situacao>
    {
        public void Configure(EntityTypeBuilder<Situacao> builder)
        {
            builder.ToTable(Situacao.NomeTabela);
            builder.HasKey(s => s.Id);

            builder.Property(s => s.Id)
                .HasColumnName("SIT_COD_SIT")
                .HasConversion(new LongConverter());
            
            builder.Property(s => s.Descricao).HasColumnName("SIT_DES_SIT");
            // The first flag states char as the provider type through the generic argument. The
            // second flag leaves that type to be inferred from the converter.
            builder.Property(s => s.EmiteOcorrencia).HasColumnName("SIT_EMI_OCOR")
                .HasConversion<char>(new BoolToCharConverter());

            builder.Property(s => s.TotalizaCartaoPonto).HasColumnName("SIT_TOT_PTO")
                .HasConversion(new BoolToCharConverter());

            // The enum value is cast directly to char, so a member with numeric value 65 is stored
            // as 'A'. Renumbering the enum changes what is written and read.
            builder.Property(s => s.TipoSituacao).HasColumnName("SIT_TPO_SIT")
                .HasConversion(new CastingConverter<Domain.Enumerators.TipoSituacao, char>());
        }
    }
}
