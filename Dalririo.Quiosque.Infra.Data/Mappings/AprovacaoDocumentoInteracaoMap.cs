/*
 * Configures how Entity Framework Core stores AprovacaoDocumentoInteracao. It sets the table name,
 * the key, the column names and value conversions for the origin, date and time, and links each
 * message to its parent AprovacaoDocumento through a shadow foreign key.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    /// <summary>
    /// Maps approval-document messages onto the legacy APO226 table and its ADI_ columns.
    /// </summary>
    public class AprovacaoDocumentoInteracaoMap : IEntityTypeConfiguration<AprovacaoDocumentoInteracao>
    {
        public void Configure(EntityTypeBuilder<AprovacaoDocumentoInteracao> builder)
        {
            builder.ToTable(AprovacaoDocumentoInteracao.NomeTabela);

            builder.HasKey(a => a.Id);

            builder
                .Property(a => a.Id)
                .HasColumnName("ADI_COD_ADI");

           // CastingConverter casts the enum to a char and back, so each OrigemInteracao member's
           // numeric value must equal the character code kept in the column.
           builder
                .Property(a => a.OrigemInteracao)
                .HasColumnName("ADI_ORI_ADI")
                .HasConversion<char>(new CastingConverter<OrigemInteracao, char>());            

            builder
                .Property(a => a.NomeUsuario)
                .HasColumnName("ADI_NOME_USU")
                .HasMaxLength(20);

            // The date is stored as a decimal produced by DateConverter, while the time of day
            // sits in its own column through TimeConverter.
            builder
                .Property(a => a.Data)
                .HasColumnName("ADI_DT_ADI")
                .HasConversion<decimal>(new DateConverter());

            builder
                .Property(a => a.Hora)
                .HasColumnName("ADI_HORA_ADI")
                .HasConversion(new TimeConverter());

            builder
                .Property(a => a.Texto)
                .HasColumnName("ADI_OBS_ADI");

            // The foreign key is a shadow property named "AprovacaoDocumentoId"; it is absent from
            // the entity class and is reached only through the AprovacaoDocumento navigation or by
            // that name.
            string chaveAprovacaoDocumento = nameof(AprovacaoDocumento) + nameof(AprovacaoDocumentoInteracao.Id);
            builder
                .Property<long>(chaveAprovacaoDocumento)
                .HasColumnName("ADI_COD_ADO");

            // This is a one-to-many link: the parent AprovacaoDocumento lists the message in
            // Interacoes, and the join uses the shadow key configured above instead of a property
            // on the entity.
            builder
                .HasOne(a => a.AprovacaoDocumento)
                .WithMany(a => a.Interacoes)
                .HasForeignKey(chaveAprovacaoDocumento);
        }
    }
}
