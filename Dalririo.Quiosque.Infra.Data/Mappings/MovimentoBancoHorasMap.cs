/*
 * Maps banking-hours movements to their table, keyed by the employee's three identifying columns
 * plus date and sequence, with the employee columns held as shadow properties that also carry the
 * link to Funcionario.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class MovimentoBancoHorasMap : IEntityTypeConfiguration<MovimentoBancoHoras>
    {
        public void Configure(EntityTypeBuilder<MovimentoBancoHoras> builder)
        {
            builder.ToTable(MovimentoBancoHoras.NomeTabela);

            // Names come out as e.g. "FuncionarioEmpresaId", the navigation-plus-key pattern EF
            // Core uses for shadow foreign keys, so the relationship below, which names no foreign
            // key, can bind to these columns when they match Funcionario's principal key.
            var propertyFunEmpresa = nameof(MovimentoBancoHoras.Funcionario) + nameof(MovimentoBancoHoras.Funcionario.EmpresaId);
            var propertyFunEstabelecimento = nameof(MovimentoBancoHoras.Funcionario) + nameof(MovimentoBancoHoras.Funcionario.EstabelecimentoId);
            var propertyFunMatricula = nameof(MovimentoBancoHoras.Funcionario) + nameof(MovimentoBancoHoras.Funcionario.Matricula);

            builder.Property<long>(propertyFunEmpresa).HasColumnName("MBH_COD_EMP");
            builder.Property<long>(propertyFunEstabelecimento).HasColumnName("MBH_COD_EST");
            builder.Property<long>(propertyFunMatricula).HasColumnName("MBH_COD_FUN");
            builder.Property(m => m.Data).HasColumnName("MBH_DT_MTO").HasConversion(new DateConverter());
            builder.Property(m => m.SeqMto).HasColumnName("MBH_SEQ_MTO").HasConversion(new IntConverter());

            // Five-part key: SeqMto separates several movements by the same employee on the same
            // date.
            builder.HasKey(new[]
            {
                propertyFunEmpresa,
                propertyFunEstabelecimento,
                propertyFunMatricula,
                nameof(MovimentoBancoHoras.Data),
                nameof(MovimentoBancoHoras.SeqMto)
            });

            builder.Property(m => m.Tempo).HasColumnName("MBH_HOR_MTO").HasConversion(new TimeConverter());

            builder
                .HasOne(b => b.Funcionario)
                .WithMany();
        }
    }
}
