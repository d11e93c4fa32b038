/*
 * Maps each interaction on a request to its table. It links the interaction through SolicitacaoId
 * to the parent Solicitacao, whose Interacoes collection gathers these rows.
 */
using Dalririo.Quiosque.Domain.Entidades;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Infra.Data.ValueConverters;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class SolicitacaoInteracaoMap : IEntityTypeConfiguration<SolicitacaoInteracao>
    {
        public void Configure(EntityTypeBuilder<SolicitacaoInteracao> builder)
        {
            builder.ToTable(SolicitacaoInteracao.NomeTabela);
            builder.HasKey(s => s.Id);

            builder.Property(s => s.Id).HasColumnName("SIN_COD_SIN");
            builder.Property(s => s.Data).HasColumnName("SIN_DT_SIN")
                .HasConversion(new DateConverter());

            // Date and time are kept in separate columns, each with its own converter, so one
            // moment is stored as two values.
            builder.Property(s => s.Hora).HasColumnName("SIN_HOR_SIN")
                .HasConversion(new TimeConverter());

            builder.Property(s => s.Origem).HasColumnName("SIN_ORI_SIN")
                .HasConversion<char>(new CastingConverter<OrigemInteracao, char>());

            // This is the only column in this mapping marked optional. Its length is capped at 20
            // characters.
            builder.Property(s => s.NomeUsuario).HasColumnName("SIN_NOME_USU")
                .HasMaxLength(20).IsRequired(false);

            builder.Property(s => s.Texto).HasColumnName("SIN_CONTEUDO_SIN");

            builder.Property(s => s.Lido)
                .HasColumnName("SIN_STATUS_LIDO")
                .HasConversion(new BoolToDecimalConverter());

            // If the entity has no CLR property named SolicitacaoId, EF Core keeps it as a shadow
            // property. Its value refers to the SFU_COD_SFU key that SolicitacaoMap configures.
            string solicitacaoId = "SolicitacaoId";
            builder.Property<long>(solicitacaoId).HasColumnName("SIN_COD_SFU");
            // Naming Interacoes in WithMany makes this one relationship seen from both ends, so an
            // interaction added to that collection gets its foreign key set on save.
            builder.HasOne(s => s.Solicitacao)
                .WithMany(s => s.Interacoes)
                .HasForeignKey(solicitacaoId);
        }
    }
}
