/*
 * Maps FuncionarioConfiguracao, whose key is made of the three values that identify a Funcionario.
 * The same three values are also its foreign key to that employee, so a settings row can only
 * exist for an existing employee. Two usage flags are plain columns.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class FuncionarioConfiguracaoMap : IEntityTypeConfiguration<FuncionarioConfiguracao>
    {
        public void Configure(EntityTypeBuilder<FuncionarioConfiguracao> builder)
        {
            builder.ToTable(FuncionarioConfiguracao.NomeTabela);

            // The names are built by concatenation: "FuncionarioEmpresaId",
            // "FuncionarioEstabelecimentoId" and "FuncionarioMatricula". The same strings must be
            // used in Property, HasKey and HasForeignKey.
            var empresaId = nameof(Funcionario) + nameof(Empresa) + nameof(Empresa.Id);
            var estabelecimentoId = nameof(Funcionario) + nameof(Estabelecimento) + nameof(Estabelecimento.Id);
            var matricula = nameof(Funcionario) + nameof(Funcionario.Matricula);

            builder.Property<long>(empresaId)
                .HasColumnName("DFU_COD_EMP");

            builder.Property<long>(estabelecimentoId)
                .HasColumnName("DFU_COD_EST");

            builder.Property<long>(matricula)
                .HasColumnName("DFU_COD_FUN");

            // Because the key equals the foreign key, each employee has at most one settings row,
            // even though the relation is declared WithMany().
            builder.HasKey(empresaId, estabelecimentoId, matricula);

            // The foreign key matches Funcionario's key by position, (EmpresaId,
            // EstabelecimentoId, Matricula), as declared in FuncionarioMap.HasKey. Reordering
            // either list would pair the wrong columns.
            builder.HasOne(m => m.Funcionario)
                .WithMany()
                .HasForeignKey(empresaId, estabelecimentoId, matricula);

            builder.Property(f => f.UtilizaColetorVirtualWeb)
                .HasColumnName("DFU_UTI_CVT_WEB");

            builder.Property(f => f.UtilizaAplicativo)
                .HasColumnName("DFU_UTI_APP");
        }
    }
}
