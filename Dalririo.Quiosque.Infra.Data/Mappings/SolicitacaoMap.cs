/*
 * Maps Solicitacao to its table with an Id key, separate date and time columns, character-coded
 * origin and status, and a link to the employee. The link uses three long properties named
 * EmpresaId, EstabelecimentoId and FuncionarioId rather than names prefixed with the navigation.
 * Each of them passes through LongConverter before reaching its column.
 */
using Dalririo.Quiosque.Domain.Entidades;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Infra.Data.ValueConverters;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class SolicitacaoMap : IEntityTypeConfiguration<Solicitacao>
    {
        public void Configure(EntityTypeBuilder<Solicitacao> builder)
        {
            builder.ToTable(Solicitacao.NomeTabela);
            builder.HasKey(s => s.Id);

            builder.Property(s => s.Id).HasColumnName("SFU_COD_SFU");

            // These names are literals rather than built with nameof, so renaming the Funcionario
            // navigation leaves them unchanged.
            string employeeEmpresaId = "EmpresaId";
            string employeeEstabelecimentoId = "EstabelecimentoId";
            string employeeId = "FuncionarioId";

            builder.Property<long>(employeeEmpresaId).HasColumnName("SFU_COD_EMP")
                .HasConversion(new LongConverter());

            builder.Property<long>(employeeEstabelecimentoId).HasColumnName("SFU_COD_EST")
                .HasConversion(new LongConverter());

            builder.Property<long>(employeeId).HasColumnName("SFU_COD_FUN")
                .HasConversion(new LongConverter());

            // There is no IsRequired call here, so whether this column accepts null follows EF
            // Core's convention for the property's type.
            builder.Property(s => s.NomeUsuario).HasColumnName("SFU_NOME_USU")
                .HasMaxLength(20);

            // EF Core pairs these three properties with Funcionario's key by position, so their
            // order must match that key.
            builder.HasOne(s => s.Funcionario)
                .WithMany()
                .HasForeignKey(employeeEmpresaId, employeeEstabelecimentoId, employeeId);

            builder.Property(s => s.Data).HasColumnName("SFU_DT_SFU")
                .HasConversion(new DateConverter());

            builder.Property(s => s.Hora).HasColumnName("SFU_HOR_SFU")
                .HasConversion(new TimeConverter());

            builder.Property(s => s.Origem).HasColumnName("SFU_ORI_SFU")
                .HasConversion<char>(new CastingConverter<OrigemInteracao, char>());
            
            builder.Property(s => s.Assunto).HasColumnName("SFU_ASSUNTO_SFU");
            // Status, like origin, is an enum cast to char, so its numeric values decide the
            // characters stored.
            builder.Property(s => s.Status).HasColumnName("SFU_STATUS_SFU")
                .HasConversion<char>(new CastingConverter<SolicitacaoStatus, char>());
        }
    }
}
