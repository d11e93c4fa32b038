/*
 * Builds the Entity Framework Core model for monthly payroll totals: table, five-column composite
 * key, required links to employee and period, scalar columns, and seven owned
 * salary/thirteenth-salary pairs flattened into this same table through MapSalarioDecimoTerceiro.
 * An optional one-to-one link to AprovacaoDocumento reuses all five key columns as its foreign
 * key, so a movement's approval is found by the same key values.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    /// <summary>
    /// Maps the monthly payroll totals, one row per employee, period and movement type.
    /// </summary>
    public class MovimentoFolhaMap : IEntityTypeConfiguration<MovimentoFolha>
    {
        public void Configure(EntityTypeBuilder<MovimentoFolha> builder)
        {
            builder.ToTable(MovimentoFolha.NomeTabela);

            // EmpresaId, EstabelecimentoId and FuncionarioId are also the foreign key to the
            // employee below, and EmpresaId with PeriodoId is the foreign key to the period, so
            // one EmpresaId value serves both links.
            builder.Property(m => m.EmpresaId).HasColumnName("MFO_COD_EMP");
            builder.Property(m => m.EstabelecimentoId).HasColumnName("MFO_COD_EST");
            builder.Property(m => m.FuncionarioId).HasColumnName("MFO_COD_FUN");
            builder.Property(m => m.PeriodoId).HasColumnName("MFO_PER_MTO");
            // The enum is stored as its int value, the same conversion the status map applies, so
            // a status row's five key values equal this row's.
            builder.Property(m => m.TipoMovimento).HasColumnName("MFO_TPO_MTO").HasConversion<int>();
            // Same five columns as the status and approval rows use, so those one-to-one links
            // join on the whole key.
            builder.HasKey(
                nameof(MovimentoFolha.EmpresaId),
                nameof(MovimentoFolha.EstabelecimentoId),
                nameof(MovimentoFolha.FuncionarioId),
                nameof(MovimentoFolha.PeriodoId),
                nameof(MovimentoFolha.TipoMovimento));

            // WithMany() takes no collection, so many movements can point at one employee without
            // the employee exposing them.
            builder
                .HasOne(m => m.Funcionario)
                .WithMany()
                .HasForeignKey(m => new
                {
                    m.EmpresaId,
                    m.EstabelecimentoId,
                    m.FuncionarioId
                });

            // Period foreign key has two columns only, because the period is keyed by company and
            // period id.
            builder
                .HasOne(m => m.Periodo)
                .WithMany()
                .HasForeignKey(m => new
                {
                    m.EmpresaId,
                    m.PeriodoId
                });

            // Columns from here on are plain scalars of this row and take no part in any key or
            // relationship.
            builder.Property(m => m.SalarioFuncionario).HasColumnName("MFO_SAL_FUN");
            // FaixaIrrf reads MFO_FXA_IRSA; the MFO_FXA_IRSA property is left unmapped, since two
            // properties of one entity cannot share a column.
            builder.Property(m => m.FaixaIrrf).HasColumnName("MFO_FXA_IRSA");
            // BaseIrfe has its own column, separate from the BaseIrrf pair mapped below.
            builder.Property(m => m.BaseIrfe).HasColumnName("MFO_BAS_IRFE");

            // Each owned type splits one amount into salary and thirteenth-salary columns of this
            // same table; no separate table is created.
            builder.OwnsOne(m => m.ValorInss, b =>
            {
                // For example, ValorInss.Salario is read from MFO_VAL_INSA and
                // ValorInss.DecimoTerceiro from MFO_VAL_IN13.
                MapSalarioDecimoTerceiro(b, "MFO_VAL_INSA", "MFO_VAL_IN13");
            });

            builder.OwnsOne(m => m.AliquotaInss, b =>
            {
                 // Rates follow the same salary-then-thirteenth order as the amounts, in the ALIQ
                 // columns.
                 MapSalarioDecimoTerceiro(b, "MFO_ALIQ_INSA", "MFO_ALIQ_IN13");
            });

            builder.OwnsOne(m => m.BaseInss, b =>
            {
                MapSalarioDecimoTerceiro(b, "MFO_BAS_INSA", "MFO_BAS_IN13");
            });

            builder.OwnsOne(m => m.BaseFgts, b =>
            {
                MapSalarioDecimoTerceiro(b, "MFO_BAS_FGSA", "MFO_BAS_FG13");
            });

            builder.OwnsOne(m => m.ValorFgts, b =>
            {
                MapSalarioDecimoTerceiro(b, "MFO_VAL_FGSA", "MFO_VAL_FG13");
            });

            builder.OwnsOne(m => m.BaseIrrf, b =>
            {
                // The salary part of BaseIrrf reads MFO_BAS_IRSA, not the BaseIrfe column mapped
                // above.
                MapSalarioDecimoTerceiro(b, "MFO_BAS_IRSA", "MFO_BAS_IR13");
            });

            builder.OwnsOne(m => m.ValorIrrf, b =>
            {
                MapSalarioDecimoTerceiro(b, "MFO_VAL_IRSA", "MFO_VAL_IR13");
            });

            // These properties carry their column names as property names, and each is mapped to
            // the column of the same name.
            builder.Property(m => m.MFO_SAL_FAM).HasColumnName("MFO_SAL_FAM");
            builder.Property(m => m.MFO_NUM_FIL).HasColumnName("MFO_NUM_FIL");
            builder.Ignore(m => m.MFO_FXA_IRSA);
            // MFO_FXA_IRFE and MFO_VAL_IRFE are separate columns from FaixaIrrf's MFO_FXA_IRSA.
            builder.Property(m => m.MFO_FXA_IRFE).HasColumnName("MFO_FXA_IRFE");
            builder.Property(m => m.MFO_VAL_IRFE).HasColumnName("MFO_VAL_IRFE");
            builder.Property(m => m.MFO_FXA_IR13).HasColumnName("MFO_FXA_IR13");

            // Chave estrangeira opcinal
            builder
                .HasOne(m => m.Aprovacao)
                .WithOne()
                .HasForeignKey<MovimentoFolha>(
                    nameof(MovimentoFolha.EmpresaId),
                    nameof(MovimentoFolha.EstabelecimentoId),
                    nameof(MovimentoFolha.FuncionarioId),
                    nameof(MovimentoFolha.PeriodoId),
                    nameof(MovimentoFolha.TipoMovimento))
                .HasPrincipalKey<AprovacaoDocumento>(
                    nameof(MovimentoFolha.EmpresaId),
                    nameof(MovimentoFolha.EstabelecimentoId),
                    nameof(MovimentoFolha.FuncionarioId),
                    nameof(MovimentoFolha.PeriodoId),
                    nameof(MovimentoFolha.TipoMovimento)
                )
                .IsRequired(false);

        }

        /// <summary>
        /// Shared by every owned salary/thirteenth pair so each maps both parts to the column names
        /// given, salary first.
        /// </summary>
        private static void MapSalarioDecimoTerceiro(OwnedNavigationBuilder<MovimentoFolha, SalarioDecimoTerceiro> builder, string nomeCampoSalario, string nomeCampoDecimoTerceiro)
        {
            // Argument order matters: the first column name goes to Salario and the second to
            // DecimoTerceiro, so swapping them at a call site swaps the values read.
            builder.Property(s => s.Salario).HasColumnName(nomeCampoSalario);
            builder.Property(s => s.DecimoTerceiro).HasColumnName(nomeCampoDecimoTerceiro);
        }
    }
}
