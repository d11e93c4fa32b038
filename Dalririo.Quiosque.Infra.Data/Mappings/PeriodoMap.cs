/*
 * Maps Periodo to its table with a key made of company and period number. Each column gets a
 * converter from the ValueConverters namespace.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class PeriodoMap : IEntityTypeConfiguration<Periodo>
    {
        public void Configure(EntityTypeBuilder<Periodo> builder)
        {
            builder.ToTable(Periodo.NomeTabela);

            string id = nameof(Periodo.Empresa) + nameof(Periodo.Empresa.Id);

            builder.Property<long>(id)
                .HasColumnName("EFE_COD_EMP")
                .HasConversion(new LongConverter());

            // "Id" is the period's own property, so numbering is per company. Company 3 and
            // company 4 may each have a period 1, but company 3 cannot have two.
            builder.HasKey(id, "Id");

            builder.Property(p => p.Id)
                .HasColumnName("EFE_PER_EFE")
                .HasConversion(new LongConverter());

            builder.Property(p => p.DataInicio)
                .HasColumnName("EFE_DT_INI")
                .HasConversion(new DateConverter());

            builder.Property(p => p.DataFim)
                .HasColumnName("EFE_DT_FIM")
                .HasConversion(new DateConverter());

            builder.Property(p => p.Situacao)
                .HasColumnName("EFE_SIT_EFE")
                .HasConversion(new IntConverter());

            // No foreign key is named here, so EF Core infers one by convention. EmpresaId fits
            // the navigation-plus-key name it looks for when Empresa's key is Id.
            builder.HasOne(p => p.Empresa)
                .WithMany();
        }
    }
}
