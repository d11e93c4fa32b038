/*
 * Maps the Empresa entity to its table with EF Core. The address, with its nested postal code, and
 * the registration number are owned types, so their values are columns of the same company row
 * rather than rows of separate tables. Numeric columns pass through the project's LongConverter
 * and IntConverter. A one-to-one relation to ConfiguracaoEmpresa puts the foreign key on the
 * configuration side.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class EmpresaMap : IEntityTypeConfiguration<Empresa>
    {
        public void Configure(EntityTypeBuilder<Empresa> builder)
        {
            builder.ToTable(Empresa.NomeTabela);
            // Id alone is the key, unlike Estabelecimento and Funcionario, whose keys also include
            // the company id.
            builder.HasKey(e => e.Id);

            builder.Property(e => e.Id)
                   .HasColumnName("CGE_COD_EMPR")
                   .HasConversion(new LongConverter());

            // By EF convention owned properties would get column names prefixed by the navigation,
            // such as "Endereco_Rua". Each property is named explicitly here so it matches the
            // existing columns.
            builder.OwnsOne(e => e.Endereco, b =>
            {
                b.Property(e => e.Rua)
                   .HasColumnName("CGE_END");

                b.Property(e => e.Numero)
                   .HasColumnName("CGE_NUM_END")
                   .HasConversion(new IntConverter());

                b.Property(e => e.Bairro)
                   .HasColumnName("CGE_BAI");

                // Cep is owned by the address, which is itself owned, so both nesting levels end
                // up in the company table. Its two parts are separate numeric columns.
                b.OwnsOne(e => e.Cep, e =>
                {
                    e.Property(c => c.PrimeiroCodigo)
                       .HasColumnName("CGE_CEP")
                       .HasConversion(new IntConverter());

                    e.Property(c => c.SegundoCodigo)
                       .HasColumnName("CGE_CCEP")
                       .HasConversion(new IntConverter());
                });

                b.Property(e => e.Cidade)
                   .HasColumnName("CGE_CID");

                b.Property(e => e.Estado)
                   .HasColumnName("CGE_EST");
            });

            builder.OwnsOne(e => e.NumeroInscricao, b =>
            {
                b.Property(n => n.TipoInscricao)
                    .HasColumnName("CGE_TIPO_INSCR")
                    .HasConversion(new IntConverter());

                b.Property(n => n.Numero)
                    .HasColumnName("CGE_NUM_INSCR")
                    .HasConversion(new LongConverter());
            });

            // The generic argument makes ConfiguracaoEmpresa the dependent side, so its
            // "EmpresaId" property holds the company key and the company row carries no reference
            // back.
            builder.HasOne(e => e.ConfiguracaoEmpresa)
                .WithOne(c => c.Empresa)
                .HasForeignKey<ConfiguracaoEmpresa>("EmpresaId");
        }
    }
}
