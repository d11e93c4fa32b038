/*
 * Maps the status row of a payroll movement, whose five-part key is also its foreign key to
 * MovimentoFolha, making a one-to-one shared-key link; Status is stored through a custom
 * converter.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class MovimentoFolhaStatusMap : IEntityTypeConfiguration<MovimentoFolhaStatus>
    {
        public void Configure(EntityTypeBuilder<MovimentoFolhaStatus> builder)
        {
            builder.ToTable(MovimentoFolhaStatus.NomeTabela);

            // Properties are set up by name with an explicit long type, which must match the
            // entity's property types or model building fails.
            builder.Property<long>(nameof(MovimentoFolhaStatus.EmpresaId)).HasColumnName("MVC_COD_EMP");
            builder.Property<long>(nameof(MovimentoFolhaStatus.EstabelecimentoId)).HasColumnName("MVC_COD_EST");
            builder.Property<long>(nameof(MovimentoFolhaStatus.FuncionarioId)).HasColumnName("MVC_COD_FUN");
            builder.Property<long>(nameof(MovimentoFolhaStatus.PeriodoId)).HasColumnName("MVC_PER_MTO");
            builder.Property<TipoMovimento>(nameof(MovimentoFolhaStatus.TipoMovimento)).HasColumnName("MVC_TPO_MTO").HasConversion<int>();

            builder.HasKey(
                nameof(MovimentoFolhaStatus.EmpresaId),
                nameof(MovimentoFolhaStatus.EstabelecimentoId),
                nameof(MovimentoFolhaStatus.FuncionarioId),
                nameof(MovimentoFolhaStatus.PeriodoId),
                nameof(MovimentoFolhaStatus.TipoMovimento));

            builder.Property(m => m.Status).HasColumnName("MVC_STS_MTO").HasConversion(new BoolToCharConverter());

            // HasForeignKey<MovimentoFolhaStatus> marks this side as the dependent, which a
            // one-to-one needs; the names, taken from MovimentoFolha, resolve to this entity's
            // same-named key properties, so each MovimentoFolha has at most one status row.
            builder
                .HasOne(m => m.MovimentoFolha)
                .WithOne(m => m.Status)
                .HasForeignKey<MovimentoFolhaStatus>(
                nameof(MovimentoFolha.EmpresaId),
                nameof(MovimentoFolha.EstabelecimentoId),
                nameof(MovimentoFolha.FuncionarioId),
                nameof(MovimentoFolha.PeriodoId),
                nameof(MovimentoFolha.TipoMovimento))
                ;
        }
    }
}
