/*
 * Maps Estabelecimento with a two-part key of company id and establishment code. It also has two
 * separate relations to Empresa, each through its own company-id property.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class EstabelecimentoMap : IEntityTypeConfiguration<Estabelecimento>
    {
        public void Configure(EntityTypeBuilder<Estabelecimento> builder)
        {
            builder.ToTable(Estabelecimento.NomeTabela);

            var empresaIdName = nameof(Estabelecimento.EmpresaId);
            var empresaCabecalhoIdName = nameof(Estabelecimento.EmpresaCabecalhoId);

            // EmpresaId is registered by name so the same property serves as the first key part
            // and as the foreign key to Empresa below.
            builder.Property<long>(empresaIdName)
                .HasColumnName("EST_COD_EMP");

            builder.Property(e => e.Id)
                   .HasColumnName("EST_COD_EST")
                   .HasConversion(new LongConverter());

            // With this key the same establishment code can repeat in different companies. For
            // example, (1, 3) and (2, 3) are distinct rows.
            builder.HasKey(empresaIdName, nameof(Estabelecimento.Id));

            builder.Property<long>(empresaCabecalhoIdName)
                .HasColumnName("EST_COD_CGE");

            builder.HasOne(e => e.Empresa)
                .WithMany()
                .HasForeignKey(empresaIdName);

            // This second link to Empresa uses its own property and column, EST_COD_CGE, so it can
            // point at a company other than the owning one. Neither relation has a navigation back
            // from Empresa.
            builder.HasOne(e => e.EmpresaCabecalho)
                .WithMany()
                .HasForeignKey(empresaCabecalhoIdName);
        }
    }
}
