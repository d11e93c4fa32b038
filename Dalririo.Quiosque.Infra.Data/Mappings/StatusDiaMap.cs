/*
 * Maps StatusDia onto its table through EF Core, one row per employee per movement date, with
 * identifiers stored as decimals and the status as a char. The employee and schedule identifiers
 * are declared by string name and then reused as the composite primary key and as foreign keys.
 * One company column therefore ties each row to its employee, its schedule and its child
 * collections. Movimentos, Justificativas and Batidas join back through the full four-part key, so
 * each record links to the StatusDia of the same employee and date.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class StatusDiaMap : IEntityTypeConfiguration<StatusDia>
    {
        public void Configure(EntityTypeBuilder<StatusDia> builder)
        {
            builder.ToTable(StatusDia.NomeTabela);
            
            // Names are built by concatenation; for example, Funcionario plus EmpresaId gives
            // FuncionarioEmpresaId. The same strings must be reused below, because the key and the
            // relationships refer to these properties by name.
            var propFunEmpresaId = nameof(StatusDia.Funcionario) + nameof(Funcionario.EmpresaId);
            var propFunEstabelecimentoId = nameof(StatusDia.Funcionario) + nameof(Funcionario.EstabelecimentoId);
            var propFunMatricula = nameof(StatusDia.Funcionario) + nameof(Funcionario.Matricula);

            var propHorId = nameof(StatusDia.Horario) + nameof(Horario.Id);

            // The long type is given explicitly because these properties are addressed by string
            // rather than by lambda, and each one is stored through LongConverter as a decimal
            // column.
            builder
                .Property<long>(propFunEmpresaId)
                .HasColumnName("STA_COD_EMP")
                .HasConversion<decimal>(new LongConverter(null));

            builder
                .Property<long>(propFunEstabelecimentoId)
                .HasColumnName("STA_COD_EST")
                .HasConversion<decimal>(new LongConverter(null));

            builder
                .Property<long>(propFunMatricula)
                .HasColumnName("STA_COD_FUN")
                .HasConversion<decimal>(new LongConverter(null));
            
            // Key order matters: each HasMany below lists its foreign key in this same order, with
            // its own date last, to match these four parts.
            builder.HasKey(propFunEmpresaId,
                propFunEstabelecimentoId,
                propFunMatricula,
                nameof(StatusDia.DataMovimento));
            
            builder
                .Property(d => d.DataMovimento)
                .HasColumnName("STA_DT_MTO")
                .HasConversion<decimal>(new DateConverter(null));

            // CastingConverter stores the enum by casting it to char, so each member's underlying
            // value becomes the stored character.
            builder
                .Property(d => d.Status)
                .HasColumnName("STA_STATUS_DIA")
                .HasConversion<char>(new CastingConverter<StatusDiaEnum, char>(null));

            builder
                .Property(d => d.DescricaoFeriado)
                .HasColumnName("STA_DES_FER");
            
            builder
                .Property<long>(propHorId)
                .HasColumnName("STA_COD_HOR")
                .HasConversion<decimal>(new LongConverter(null));

            // The company column is shared with the employee key, so the schedule is always looked
            // up within the employee's company, and Horario's key must have two parts in this
            // order.
            builder
                .HasOne(s => s.Horario)
                .WithMany()
                .HasForeignKey(
                    propFunEmpresaId,
                    propHorId);
            
            builder
                .HasOne(s => s.Funcionario)
                .WithMany()
                .HasForeignKey(
                    propFunEmpresaId,
                    propFunEstabelecimentoId,
                    propFunMatricula);
            
            // On the dependent side these names refer to Movimento's own properties, which must
            // carry the same strings, and Data completes the four-part match to this key.
            builder
                .HasMany(s => s.Movimentos)
                .WithOne()
                .HasForeignKey(
                    propFunEmpresaId,
                    propFunEstabelecimentoId,
                    propFunMatricula,
                    nameof(Movimento.Data));
            
            builder
                .HasMany(s => s.Justificativas)
                .WithOne()
                .HasForeignKey(
                    propFunEmpresaId,
                    propFunEstabelecimentoId,
                    propFunMatricula,
                    nameof(Justificativa.Data));
            
            builder
                .HasMany(s => s.Batidas)
                .WithOne()
                .HasForeignKey(
                    propFunEmpresaId,
                    propFunEstabelecimentoId,
                    propFunMatricula,
                    nameof(Batida.DataMovimento));
        }
    }
}
