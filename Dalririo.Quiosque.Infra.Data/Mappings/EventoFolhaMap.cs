/*
 * Maps EventoFolha to its table. The key combines the company id and the event code, so each
 * company keeps its own numbering of events. For example, (1, 10) and (2, 10) can both exist. The
 * description is a plain column.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class EventoFolhaMap : IEntityTypeConfiguration<EventoFolha>
    {
        public void Configure(EntityTypeBuilder<EventoFolha> builder)
        {
            builder.ToTable(EventoFolha.NomeTabela);

            builder.Property(e => e.EmpresaId)
                .HasColumnName("EVE_COD_EMP")
                .HasConversion(new LongConverter());

            builder.Property(e => e.Codigo)
                .HasColumnName("EVE_COD_EVE")
                .HasConversion(new IntConverter());

            builder.HasKey(e => new { e.EmpresaId, e.Codigo });

            builder.Property(e => e.Descricao)
                .HasColumnName("EVE_DES_EVE");
        }
    }
}
