/*
 * Maps VariavelDinamica as name and value pairs held per company, with the company id and the name
 * together forming the key.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class VariavelDinamicaMap : IEntityTypeConfiguration<VariavelDinamica>
    {
        public void Configure(EntityTypeBuilder<VariavelDinamica> builder)
        {
            builder.ToTable(VariavelDinamica.NomeTabela);

            // With a composite key, the same name may appear under different companies but only
            // once within one company.
            builder.HasKey(v => new
            {
                v.EmpresaId,
                v.Nome
            });
            
            builder
                .Property(v => v.EmpresaId)
                .HasColumnName("VAR_COD_EMP")
                .HasConversion<decimal>(new LongConverter(null));

            builder
                .Property(v => v.Nome)
                .HasColumnName("VAR_NOME_VAR");
            
            // Valor has no converter, so it is stored as its own CLR type.
            builder
                .Property(v => v.Valor)
                .HasColumnName("VAR_VAL_VAR");
        }
    }
}
