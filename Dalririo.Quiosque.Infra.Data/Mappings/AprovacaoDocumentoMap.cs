/*
 * Maps the document-approval entity onto its table with EF Core. The single Id is the primary key.
 * Company, establishment and employee are long properties addressed by name and stored as decimal;
 * they form the composite foreign key to the employee, and the company property is also shared
 * with the period relationship. Enum and date/time members pass through converters. An alternate
 * key keeps one approval per employee, period and movement type.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class AprovacaoDocumentoMap : IEntityTypeConfiguration<AprovacaoDocumento>
    {
        public void Configure(EntityTypeBuilder<AprovacaoDocumento> builder)
        {
            builder.ToTable(AprovacaoDocumento.NomeTabela);

            builder.HasKey(a => a.Id);
            builder.Property(a => a.Id).HasColumnName("ADO_COD_ADO");

            // Funcionario
            var empresaProperty = nameof(Domain.Entidades.Empresa) + nameof(Domain.Entidades.Empresa.Id);
            var estabelecimentoProperty = nameof(Funcionario.EstabelecimentoId);
            // Concatenation gives "FuncionarioId", and empresaProperty becomes "EmpresaId". These
            // strings are reused in the foreign and alternate keys, so a rename must reach every
            // use.
            var funcionarioProperty = nameof(Funcionario) + nameof(AprovacaoDocumento.Id);
            builder.Property<long>(empresaProperty).HasColumnName("ADO_COD_EMP").HasConversion<decimal>(new LongConverter());
            builder.Property<long>(estabelecimentoProperty).HasColumnName("ADO_COD_EST").HasConversion<decimal>(new LongConverter());
            builder.Property<long>(funcionarioProperty).HasColumnName("ADO_COD_FUN").HasConversion<decimal>(new LongConverter());

            builder.HasOne(a => a.Funcionario).WithMany().HasForeignKey(empresaProperty, estabelecimentoProperty, funcionarioProperty);

            // Período
            var periodoProperty = nameof(Periodo) + nameof(Periodo.Id);
            builder.Property<long>(periodoProperty).HasColumnName("ADO_PER_REF");
            // The company property also heads this two-part key, so ADO_COD_EMP serves both
            // relationships. The period column has no converter and keeps the long type.
            builder.HasOne(a => a.Periodo).WithMany().HasForeignKey(empresaProperty, periodoProperty);
            
            // Tipo de Movimento
            builder.Property(a => a.TipoMovimento).HasColumnName("ADO_TPO_MTO").HasConversion(new CastingConverter<Domain.Enumerators.TipoMovimento, int>());

            // Tipo de Documento
            builder.Property(a => a.TipoDocumento).HasColumnName("ADO_TPO_DOC").HasConversion(new CastingConverter<Domain.Enumerators.TipoDocumento, char>());

            // Data
            builder.Property(a => a.Data).HasColumnName("ADO_DT_ADO").HasConversion(new DateConverter());
            builder.Property(a => a.Hora).HasColumnName("ADO_HORA_ADO").HasConversion(new TimeConverter());
            builder.Property(a => a.Status).HasColumnName("ADO_STATUS_ADO").HasConversion(new CastingConverter<Domain.Enumerators.StatusAprovacaoDocumento, char>());
            

            // The Id stays the primary key. This five-part combination is also unique, and EF Core
            // can use it as a relationship target.
            builder.HasAlternateKey(empresaProperty, estabelecimentoProperty, funcionarioProperty, periodoProperty, nameof(AprovacaoDocumento.TipoMovimento));
        }
    }
}
