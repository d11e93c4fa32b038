/*
 * Maps payroll card movements with a six-part key, and links each row to its employee and its
 * period through foreign keys drawn from that same key.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class MovimentoCartaoFolhaMap : IEntityTypeConfiguration<MovimentoCartaoFolha>
    {
        public void Configure(EntityTypeBuilder<MovimentoCartaoFolha> builder)
        {
            builder.ToTable(MovimentoCartaoFolha.NomeTabela);

            builder.Property(m => m.EmpresaId).HasColumnName("MCF_COD_EMP");
            builder.Property(m => m.EstabelecimentoId).HasColumnName("MCF_COD_EST");
            builder.Property(m => m.FuncionarioId).HasColumnName("MCF_COD_FUN");
            builder.Property(m => m.PeriodoId).HasColumnName("MCF_PER_MTO");
            // Converted to int for storage; the key below includes this column, so changing the
            // conversion changes the key values.
            builder.Property(m => m.TipoMovimento).HasColumnName("MCF_TPO_MTO").HasConversion<int>();
            builder.Property(m => m.Codigo).HasColumnName("MCF_COD_EVE");

            builder.HasKey(m => new
            {
                m.EmpresaId,
                m.EstabelecimentoId,
                m.FuncionarioId,
                m.PeriodoId,
                m.TipoMovimento,
                m.Codigo
            });

            builder.Property(m => m.Referencia).HasColumnName("MCF_REF_EVE");
            builder.Property(m => m.Valor).HasColumnName("MCF_VAL_EVE");

            // Composite foreign key: its count, order and types must line up with Funcionario's
            // principal key, so reordering these three breaks the mapping.
            builder
                .HasOne(m => m.Funcionario)
                .WithMany()
                .HasForeignKey(m => new
                {
                    m.EmpresaId,
                    m.EstabelecimentoId,
                    m.FuncionarioId
                });

            // EmpresaId is shared with the Funcionario link above, so a row's employee and period
            // always belong to the same company.
            builder
                .HasOne(m => m.Periodo)
                .WithMany()
                .HasForeignKey(m => new
                {
                    m.EmpresaId,
                    m.PeriodoId
                });
        }
    }
}
