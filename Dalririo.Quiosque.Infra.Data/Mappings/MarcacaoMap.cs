/*
 * Maps clock punches onto their table through EF Core. Three shadow properties stand in for the
 * employee's company, establishment and registration number. The same three values lead a
 * seven-part primary key and form the foreign key to Funcionario. The remaining punch fields map
 * to their own columns, with converters for the date, time, sequence and two flags.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Domain.Enumerators;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    /// <summary>
    /// Clock punches in APO216, tied to an employee by the same three shadow columns used by
    /// justifications.
    /// </summary>
    public class MarcacaoMap : IEntityTypeConfiguration<Marcacao>
    {
        public void Configure(EntityTypeBuilder<Marcacao> builder)
        {
            builder.ToTable(Marcacao.NomeTabela);

            // These names are built the same way as in JustificativaMap. Each one is used three
            // times, as a shadow property, as a key part and as a foreign key column, so all three
            // uses must stay identical.
            var empresaId = nameof(Funcionario) + nameof(Empresa) + nameof(Empresa.Id);
            var estabelecimentoId = nameof(Funcionario) + "EstabelecimentoId";
            var matricula = nameof(Funcionario) + nameof(Funcionario.Matricula);

            // Unlike the other tables, these codes have no LongConverter, so the columns are read
            // straight as long.
            builder.Property<long>(empresaId)
                .HasColumnName("MCO_COD_EMP");

            builder.Property<long>(estabelecimentoId)
                .HasColumnName("MCO_COD_EST");

            builder.Property<long>(matricula)
                .HasColumnName("MCO_COD_FUN");

            builder.Property(m => m.Data)
                .HasColumnName("MCO_DT_BAT")
                .HasConversion(new DateConverter(null));

            builder.Property(m => m.Hora)
                .HasColumnName("MCO_HOR_BAT")
                .HasConversion(new TimeConverter(null));

            // FuncaoRelogio has no converter, but as a key part its value decides whether two
            // punches at the same moment can coexist.
            builder.Property(m => m.FuncaoRelogio)
                .HasColumnName("MCO_FUN_REL");

            // Only this key part gets a LongConverter, unlike the three employee columns above.
            builder.Property(m => m.SequenciaMovimento)
                .HasColumnName("MCO_SEQ_MTO")
                .HasConversion<decimal>(new LongConverter(null));

            // A seven-part key: two punches at the same moment differ only by clock function or
            // movement sequence, and both must be set before insert.
            builder.HasKey(empresaId, estabelecimentoId, matricula, nameof(Marcacao.Data), nameof(Marcacao.Hora), nameof(Marcacao.FuncaoRelogio), nameof(Marcacao.SequenciaMovimento));

            // Funcionario has no inverse collection. The foreign key reuses the first three key
            // parts, so every punch belongs to exactly one employee.
            builder.HasOne(m => m.Funcionario)
                .WithMany()
                .HasForeignKey(empresaId, estabelecimentoId, matricula);

            builder.Property(m => m.OrigemBatida)
                .HasColumnName("MCO_ORI_BAT");

            // The two flags use different storage: Coletada is saved as a char and Alocada as an
            // int.
            builder.Property(m => m.Coletada)
                .HasColumnName("MCO_JA_COL")
                .HasConversion<char>(new BoolToCharConverter(null));

            builder.Property(m => m.Alocada)
                .HasColumnName("MCO_BAT_ALOC")
                .HasConversion<int>(new BoolToIntConverter(null));

            builder.Property(m => m.OrigemMovimento)
                .HasColumnName("MCO_ORI_MTO");

            builder.Property(m => m.TipoMovimento)
                .HasColumnName("MCO_TPO_MTO");

            builder.Property(m => m.Geolocalizacao)
                .HasColumnName("MCO_GEO_LOC");

            builder.Property(m => m.Gmt)
                .HasColumnName("MCO_GMT");

            builder.Property(m => m.Cracha)
                .HasColumnName("MCO_COD_CRA");

            builder.Property(m => m.NumeroFabricacaoRelogio)
                .HasColumnName("MCO_NUM_FAB_REP");

            builder.Property(m => m.Nsr)
                .HasColumnName("MCO_NUM_NSR");
        }
    }
}
