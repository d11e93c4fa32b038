/*
 * Stores extra company data in a one-to-one side table whose key is also its link to Empresa.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class InformacaoAdicionalEmpresaMap : IEntityTypeConfiguration<InformacaoAdicionalEmpresa>
    {
        public void Configure(EntityTypeBuilder<InformacaoAdicionalEmpresa> builder)
        {
            builder.ToTable(InformacaoAdicionalEmpresa.NomeTabela);

            // Resolves to "EmpresaId", a shadow property the entity has no member for; using it as
            // both key and foreign key allows at most one row per company.
            const string EMPRESA = nameof(Empresa) + nameof(Empresa.Id);

            builder.Property<long>(EMPRESA)
                .HasColumnName("CPE_COD_EMPR");

            builder.HasKey(EMPRESA);

            builder.Property(i => i.RazaoSocial)
                .HasColumnName("CPE_RAZ_SOC");

            builder.HasOne(i => i.Empresa)
                .WithOne(e => e.InformacaoAdicional)
                .HasForeignKey<InformacaoAdicionalEmpresa>(EMPRESA);
        }
    }
}
