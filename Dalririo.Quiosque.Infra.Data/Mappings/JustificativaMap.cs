/*
 * Maps the justifications recorded for an employee, holding the employee's three-part key in
 * shadow properties that serve both in the primary key and as the foreign key to Funcionario.
 * Numeric codes go to decimal columns, dates and times through their converters, and the enum
 * codes to single characters.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class JustificativaMap : IEntityTypeConfiguration<Justificativa>
    {
        public void Configure(EntityTypeBuilder<Justificativa> builder)
        {
            builder.ToTable(Justificativa.NomeTabela);

            // These resolve to FuncionarioEmpresaId, FuncionarioEstabelecimentoId and
            // FuncionarioMatricula; the key and the foreign key below refer to them by these
            // strings, so renaming one means renaming every use.
            const string EMPRESA_ID = nameof(Funcionario) + nameof(Empresa) + nameof(Empresa.Id);
            const string ESTABELECIMENTO_ID = nameof(Funcionario) + "EstabelecimentoId";
            const string MATRICULA = nameof(Funcionario) + nameof(Funcionario.Matricula);

            builder.Property<long>(EMPRESA_ID)
                .HasColumnName("JFU_COD_EMP")
                .HasConversion<decimal>(new LongConverter(null));

            builder.Property<long>(ESTABELECIMENTO_ID)
                .HasColumnName("JFU_COD_EST")
                .HasConversion<decimal>(new LongConverter(null));

            builder.Property<long>(MATRICULA)
                .HasColumnName("JFU_COD_FUN")
                .HasConversion<decimal>(new LongConverter(null));

            builder.Property(j => j.Data)
                .HasColumnName("JFU_DT_JFU")
                .HasConversion(new DateConverter(null));

            builder.Property(j => j.Hora)
                .HasColumnName("JFU_HOR_JFU")
                .HasConversion(new TimeConverter(null));

            // CastingConverter casts the enum's underlying value to char, so each member's value
            // is the character stored in the column.
            builder.Property(j => j.Tipo)
                .HasColumnName("JFU_TPO_JFU")
                .HasConversion(new CastingConverter<Domain.Enumerators.TipoJustificativa, char>());

            // An employee can have at most one justification per date and time; Id is not part of
            // this key.
            builder.HasKey(EMPRESA_ID, ESTABELECIMENTO_ID, MATRICULA, nameof(Justificativa.Data), nameof(Justificativa.Hora));

            // When a new justification is added with Id still at its default, EF fills it from
            // JustificativaIdValueGenerator before saving.
            builder.Property(j => j.Id)
                .HasColumnName("JFU_COD_JFU")
                .HasConversion<decimal>(new LongConverter(null))
                .ValueGeneratedOnAdd()
                .HasValueGenerator<JustificativaIdValueGenerator>();

            builder.Property(j => j.Descricao)
                .HasColumnName("JFU_DES_JFU");

            builder.Property(j => j.Status)
                .HasColumnName("JFU_STATUS_JFU")
                .HasConversion(new CastingConverter<Domain.Enumerators.StatusJustificativa, char>());

            builder.Property(j => j.DataRegistroFuncionario)
                .HasColumnName("JFU_DT_REG_FUN")
                .HasConversion(new DateConverter(null));

            builder.Property(j => j.HoraRegistroFuncionario)
                .HasColumnName("JFU_HORA_REG_FUN")
                .HasConversion(new TimeConverter(null));

            // Funcionario has no collection back to these rows; its key must be the same three
            // values in this order for the join to line up.
            builder.HasOne(j => j.Funcionario)
                .WithMany()
                .HasForeignKey(EMPRESA_ID, ESTABELECIMENTO_ID, MATRICULA);

            builder.Property(j => j.DescricaoSupervisor)
                .HasColumnName("JFU_DES_JUS_SUP");

            builder.Property(j => j.NomeSupervisor)
                .HasColumnName("JFU_NOME_SUP");

            builder.Property(j => j.DescricaoRh)
                .HasColumnName("JFU_DES_JUS_RH");

            builder.Property(j => j.NomeRh)
                .HasColumnName("JFU_NOME_RH");
        }
    }
}
