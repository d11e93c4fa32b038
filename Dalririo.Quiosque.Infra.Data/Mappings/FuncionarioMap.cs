/*
 * Maps Funcionario to its table. It has a three-part key of company, establishment and
 * registration number, scalar columns with converters, an owned PIS number and owned contact
 * emails, and relations to company, function, department, section and sector. The company-id
 * property is shared by the key and by the company, department, section and sector foreign keys.
 * As a result, the employee's own company column also limits which department, section and sector
 * can be referenced. The helper methods receive that property's name, so they reuse the property
 * already configured with its column and converter instead of declaring new ones.
 */
using Dalririo.Quiosque.Domain.Entidades;
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class FuncionarioMap : IEntityTypeConfiguration<Funcionario>
    {
        public void Configure(EntityTypeBuilder<Funcionario> builder)
        {
            builder.ToTable(Funcionario.NomeTabela);

            // The company id is the property "EmpresaId". It is shared by the key, the Empresa
            // relation and the department, section and sector relations.
            var empresaId = nameof(Empresa) + nameof(Empresa.Id);

            builder.Property<long>(empresaId)
                .HasColumnName("FUN_COD_EMP")
                .HasConversion(new LongConverter());

            // FuncionarioConfiguracaoMap's three-part foreign key depends on this key order.
            // EstabelecimentoId is part of the key, but no relation to Estabelecimento is
            // configured here.
            builder.HasKey(empresaId, nameof(Funcionario.EstabelecimentoId), nameof(Funcionario.Matricula));

            builder.Property(f => f.EstabelecimentoId)
                .HasColumnName("FUN_COD_EST")
                .HasConversion(new LongConverter());

            builder.Property(f => f.Matricula)
                .HasColumnName("FUN_COD_FUN")
                .HasConversion(new LongConverter());

            builder.Property(f => f.Nome)
                .HasColumnName("FUN_NOME_FUN");

            builder.Property(f => f.Usuario)
                .HasColumnName("FUN_USU_WEB");

            builder.Property(f => f.Senha)
                .HasColumnName("FUN_SEN_WEB");

            builder.Property(f => f.Cpf)
                .HasColumnName("FUN_NUM_CPF")
                .HasConversion(new LongConverter());

            // PIS is an owned type with a single column in the employee row.
            builder.OwnsOne(f => f.Pis, b =>
            {
                b.Property(p => p.Numero)
                    .HasColumnName("FUN_NUM_PIS")
                    .HasConversion(new LongConverter());
            });

            // Admission and dismissal dates both pass through DateConverter between the entity and
            // the column.
            builder.Property(f => f.DataAdmissao)
                .HasColumnName("FUN_DT_ADM")
                .HasConversion(new DateConverter());

            builder.Property(f => f.DataDemissao)
                .HasColumnName("FUN_DT_DEM")
                .HasConversion(new DateConverter());

            builder.OwnsOne(f => f.Contato, b =>
            {
                b.Property(c => c.Email1)
                    .HasColumnName("FUN_EMAIL_1");

                b.Property(c => c.Email2)
                    .HasColumnName("FUN_EMAIL_2");
            });

            builder.HasOne(f => f.Empresa)
                .WithMany()
                .HasForeignKey(empresaId);

            // These calls reuse the company property, so department, section and sector are
            // always looked up within the employee's own company.
            MapDepartamento(builder, empresaId);
            MapSecao(builder, empresaId);
            MapSetor(builder, empresaId);

            // The names come out as "FuncaoCodigo" and "FuncaoSequencia". They are registered as
            // properties by name so they can form the two-part foreign key below.
            var funcaoCodigo = nameof(Funcao) + nameof(Funcao.Codigo);
            var funcaoSequencia = nameof(Funcao) + nameof(Funcao.Sequencia);

            builder.Property<long>(funcaoCodigo)
                .HasColumnName("FUN_COD_CBO")
                .HasConversion(new LongConverter());

            builder.Property<int>(funcaoSequencia)
                .HasColumnName("FUN_SEQ_CBO")
                .HasConversion(new IntConverter());

            // The foreign key follows Funcao's key order (Codigo, Sequencia). Unlike the three
            // helpers below, this relation does not call IsRequired(false).
            builder.HasOne(f => f.Funcao)
                .WithMany()
                .HasForeignKey(funcaoCodigo, funcaoSequencia);
        }

        /// <summary>
        /// HasPrincipalKey targets Departamento's own EmpresaId and Codigo, so EF treats that pair
        /// as the key being referenced. For example, an employee in company 1 with FUN_COD_DEP 5
        /// matches department (1, 5), never (2, 5). IsRequired(false) marks the relation optional.
        /// </summary>
        private static void MapDepartamento(EntityTypeBuilder<Funcionario> builder, string empresaId)
        {
            var departamentoCodigo = nameof(Departamento) + nameof(Departamento.Codigo);

            builder.Property<long>(departamentoCodigo)
                .HasColumnName("FUN_COD_DEP")
                .HasConversion(new LongConverter());

            builder.HasOne(f => f.Departamento)
                .WithMany()
                .HasForeignKey(empresaId, departamentoCodigo)
                .HasPrincipalKey(empresaId, nameof(Departamento.Codigo))
                .IsRequired(false);
        }

        /// <summary>
        /// Follows the same pattern as MapDepartamento, with the section code in FUN_COD_SEC paired
        /// with the employee's company id against Secao's EmpresaId and Codigo.
        /// </summary>
        private static void MapSecao(EntityTypeBuilder<Funcionario> builder, string empresaId)
        {
            var secaoCodigo = nameof(Secao) + nameof(Secao.Codigo);

            builder.Property<long>(secaoCodigo)
                .HasColumnName("FUN_COD_SEC")
                .HasConversion(new LongConverter());

            builder.HasOne(f => f.Secao)
                .WithMany()
                .HasForeignKey(empresaId, secaoCodigo)
                .HasPrincipalKey(empresaId, nameof(Secao.Codigo))
                .IsRequired(false);
        }

        /// <summary>
        /// Follows the same pattern again for the sector, with FUN_COD_SET paired with the company
        /// id against Setor's EmpresaId and Codigo. The relation is optional.
        /// </summary>
        private static void MapSetor(EntityTypeBuilder<Funcionario> builder, string empresaId)
        {
            var setorCodigo = nameof(Setor) + nameof(Setor.Codigo);

            builder.Property<long>(setorCodigo)
                .HasColumnName("FUN_COD_SET")
                .HasConversion(new LongConverter());

            builder.HasOne(f => f.Setor)
                .WithMany()
                .HasForeignKey(empresaId, setorCodigo)
                .HasPrincipalKey(empresaId, nameof(Setor.Codigo))
                .IsRequired(false);
        }
    }
}
