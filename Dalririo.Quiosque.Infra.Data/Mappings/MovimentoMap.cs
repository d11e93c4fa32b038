/*
 * Maps the Movimento entity to its table for Entity Framework Core, giving each property a column
 * name and a converter. Three employee properties and the situation id are both parts of the
 * five-column primary key and the foreign keys of the two relationships, so they do two jobs at
 * once.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class MovimentoMap : IEntityTypeConfiguration<Movimento>
    {
        public void Configure(EntityTypeBuilder<Movimento> builder)
        {
            builder.ToTable(Movimento.NomeTabela);

            // The joined nameof values give FuncionarioEmpresaId, FuncionarioEstabelecimentoId,
            // FuncionarioMatricula, Data and SituacaoId, because nameof of a member access keeps
            // only its last segment. The same strings are reused below, so the key, the columns
            // and the foreign keys all point to one property each.
            string funcionarioEmpresaId = nameof(Movimento.Funcionario) + nameof(Movimento.Funcionario.Empresa) + nameof(Movimento.Funcionario.Empresa.Id);
            string funcionarioEstabelecimentoId = nameof(Movimento.Funcionario) + nameof(Movimento.Funcionario.EstabelecimentoId);
            string funcionarioMatricula = nameof(Movimento.Funcionario) + nameof(Movimento.Funcionario.Matricula);
            string data = nameof(Movimento.Data);
            string situacaoId = nameof(Movimento.Situacao) + nameof(Movimento.Situacao.Id);

            // As chaves estrangeiras aparecem na entidade como chaves simples agregadas e são mapeadas diretamente para colunas no banco de dados
            builder.Property<long>(funcionarioEmpresaId).HasColumnName("MTO_COD_EMP")
                .HasConversion(new LongConverter());

            builder.Property<long>(funcionarioEstabelecimentoId).HasColumnName("MTO_COD_EST")
                .HasConversion(new LongConverter());

            builder.Property<long>(funcionarioMatricula).HasColumnName("MTO_COD_FUN")
                .HasConversion(new LongConverter());

            builder.Property(m => m.Data).HasColumnName("MTO_DT_MTO")
                .HasConversion(new DateConverter());

            builder.Property<long>(situacaoId).HasColumnName("MTO_COD_SIT")
                .HasConversion(new LongConverter());

            // Composição de chave primária
            builder.HasKey(funcionarioEmpresaId, funcionarioEstabelecimentoId, funcionarioMatricula, data, situacaoId);

            // Propriedades que não receberam a configuração
            builder.Property(m => m.Horas).HasColumnName("MTO_HOR_SIT").HasConversion(new TimeConverter());

            // SituacaoId is both part of the key and this foreign key. So one employee can have
            // several rows on one date only if the situations differ; a second row for situation 5
            // on the same day would clash with the key.
            builder.HasOne(m => m.Situacao)
                .WithMany()
                .HasForeignKey(situacaoId);

            // EF Core pairs foreign key parts with Funcionario's key by position, so these three
            // names must follow the order of that key.
            builder.HasOne(m => m.Funcionario)
                .WithMany()
                .HasForeignKey(funcionarioEmpresaId, funcionarioEstabelecimentoId, funcionarioMatricula);
        }
    }
}
