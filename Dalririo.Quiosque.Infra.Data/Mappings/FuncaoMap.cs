/*
 * Maps Funcao, keyed by code plus sequence. FuncionarioMap refers to this entity with the same two
 * values in that order.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class FuncaoMap : IEntityTypeConfiguration<Funcao>
    {
        public void Configure(EntityTypeBuilder<Funcao> builder)
        {
            builder.ToTable(Funcao.NomeTabela);

            // The key order (Codigo, Sequencia) is the order that Funcionario's two-part foreign
            // key must follow.
            builder.HasKey(f => new { f.Codigo, f.Sequencia });

            builder.Property(f => f.Codigo)
                .HasColumnName("CBO_COD_CBO")
                .HasConversion(new LongConverter());

            builder.Property(f => f.Sequencia)
                .HasColumnName("CBO_SEQ_CBO")
                .HasConversion(new IntConverter());

            // The CBO 2000 code and sequence pair is stored only. It takes part in neither the key
            // nor any relation here.
            builder.Property(f => f.CodigoCbo2000)
                .HasColumnName("CBO_COD_CBO_2000")
                .HasConversion(new LongConverter());

            builder.Property(f => f.SequenciaCbo2000)
                .HasColumnName("CBO_SEQ_CBO_2000")
                .HasConversion(new IntConverter());

            builder.Property(f => f.Descricao)
                .HasColumnName("CBO_DES_CBO");
        }
    }
}
