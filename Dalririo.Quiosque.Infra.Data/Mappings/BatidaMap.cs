/*
 * Maps time-clock punches to their table with no surrogate key. A row is identified by the
 * employee triple, the movement date, the punch minute value and FunRel, and the numeric key parts
 * are stored as decimal through converters. The punch date, time and origin are ordinary columns
 * outside the key.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class BatidaMap : IEntityTypeConfiguration<Batida>
    {
        public void Configure(EntityTypeBuilder<Batida> builder)
        {
            builder.ToTable(Batida.NomeTabela);

            // Concatenation yields "FuncionarioEmpresaId", "FuncionarioEstabelecimentoId" and
            // "FuncionarioMatricula". No relationship is configured here, so these properties just
            // hold key values.
            var empresaProperty = nameof(Funcionario) + nameof(Funcionario.Empresa) + nameof(Domain.Entidades.Empresa.Id);
            var estabelecimentoProperty = nameof(Funcionario) + nameof(Funcionario.EstabelecimentoId);
            var funcionarioProperty = nameof(Funcionario) + nameof(Funcionario.Matricula);
            builder.Property<long>(empresaProperty).HasColumnName("BAT_COD_EMP").HasConversion<decimal>(new LongConverter());
            builder.Property<long>(estabelecimentoProperty).HasColumnName("BAT_COD_EST").HasConversion<decimal>(new LongConverter());
            builder.Property<long>(funcionarioProperty).HasColumnName("BAT_COD_FUN").HasConversion<decimal>(new LongConverter());

            builder.Property(b => b.DataMovimento).HasColumnName("BAT_DT_MTO")
                .HasConversion(new DateConverter());

            builder.Property(b => b.MinutosBatida).HasColumnName("BAT_DT_BAT_MIN").HasConversion<decimal>(new LongConverter());
            builder.Property(b => b.FunRel).HasColumnName("BAT_FUN_REL").HasConversion<decimal>(new IntConverter());
            
            // MinutosBatida and FunRel are key parts. Two punches by one employee on the same
            // movement date are therefore separate rows only if they differ in one of these two
            // values.
            builder.HasKey(empresaProperty, estabelecimentoProperty, funcionarioProperty, nameof(Batida.DataMovimento), nameof(Batida.MinutosBatida), nameof(Batida.FunRel));

            // Data and Hora sit outside the key, so changing them does not change a row's
            // identity.
            builder.Property(b => b.Data).HasColumnName("BAT_DT_BAT").HasConversion(new DateConverter());
            builder.Property(b => b.Hora).HasColumnName("BAT_HOR_BAT").HasConversion(new TimeConverter());
            builder.Property(b => b.Origem).HasColumnName("BAT_ORI_BAT");
        }
    }
}
