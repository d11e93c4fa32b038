/*
 * Maps per-company configuration with EmpresaId as the primary key, giving each company one row.
 * The three owned values Ponto, Quiosque and Supervisor each carry a start and end date, and as
 * owned types they are stored in the same row as their owner.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class ConfiguracaoEmpresaMap: IEntityTypeConfiguration<ConfiguracaoEmpresa>
    {
        public void Configure(EntityTypeBuilder<ConfiguracaoEmpresa> builder)
        {
            builder.ToTable(ConfiguracaoEmpresa.NomeTabela);

            builder.HasKey(c => c.EmpresaId);
            // The key is stored as decimal through the long converter, like the company codes in
            // the other maps.
            builder.Property(c => c.EmpresaId)
                .HasColumnName("CFG_COD_EMPR")
                .HasConversion<decimal>(new LongConverter());

            builder.OwnsOne(c => c.Ponto, b =>
            {
                b.Property(p => p.DataInicio)
                    .HasColumnName("CFG_DT_INI")
                    .HasConversion(new DateConverter());
                b.Property(p => p.DataFim)
                    .HasColumnName("CFG_DT_FIM")
                    .HasConversion(new DateConverter());
            });
            // Each owned type gets column names with its own suffix. Reusing a name across Ponto,
            // Quiosque and Supervisor would point two properties at one column.
            builder.OwnsOne(c => c.Quiosque, b =>
            {
                b.Property(p => p.DataInicio)
                    .HasColumnName("CFG_DT_INI_QUIO")
                    .HasConversion(new DateConverter());
                b.Property(p => p.DataFim)
                    .HasColumnName("CFG_DT_FIM_QUIO")
                    .HasConversion(new DateConverter());
            });
            builder.OwnsOne(c => c.Supervisor, b =>
            {
                b.Property(p => p.DataInicio)
                    .HasColumnName("CFG_DT_INI_SUP")
                    .HasConversion(new DateConverter());
                b.Property(p => p.DataFim)
                    .HasColumnName("CFG_DT_FIM_SUP")
                    .HasConversion(new DateConverter());
            });
        }
    }
}
