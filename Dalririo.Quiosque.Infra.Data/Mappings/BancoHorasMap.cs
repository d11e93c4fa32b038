/*
 * Maps each employee's hour-bank entry to its table. An entry is keyed by the employee's company,
 * establishment and registration number plus the entry date, so an employee has at most one row
 * per date.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class BancoHorasMap : IEntityTypeConfiguration<BancoHoras>
    {
        public void Configure(EntityTypeBuilder<BancoHoras> builder)
        {
            builder.ToTable(BancoHoras.NomeTabela);

            var empresaProperty = nameof(Funcionario) + nameof(Domain.Entidades.Empresa) + nameof(Funcionario.Empresa.Id);
            var estabelecimentoProperty = nameof(Funcionario) + nameof(Funcionario.EstabelecimentoId);
            var funcionarioProperty = nameof(Funcionario) + nameof(Funcionario.Matricula);
            // These three columns have no converter, so they keep the long type rather than
            // decimal.
            builder.Property<long>(empresaProperty).HasColumnName("BCH_COD_EMP");
            builder.Property<long>(estabelecimentoProperty).HasColumnName("BCH_COD_EST");
            builder.Property<long>(funcionarioProperty).HasColumnName("BCH_COD_FUN");

            builder.Property(b => b.Data).HasColumnName("BCH_DT_BCH").HasConversion(new DateConverter());
            builder.HasKey(empresaProperty, estabelecimentoProperty, funcionarioProperty, nameof(BancoHoras.Data));


            builder.Property(b => b.DataVencimento).HasColumnName("BCH_DT_VEN").HasConversion(new DateConverter());
            // The prior balance goes through the time converter, the same one used for clock
            // times.
            builder.Property(b => b.SaldoAnterior).HasColumnName("BCH_SDO_ANT").HasConversion(new TimeConverter());
            // No foreign key is named here, so EF Core's conventions choose the properties for
            // this relationship.
            builder.HasOne(b => b.Funcionario).WithMany();
        }
    }
}
