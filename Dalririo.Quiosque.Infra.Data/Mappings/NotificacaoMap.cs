/*
 * Maps Notificacao to its table with an Id key, title, text, timestamps and status. It links each
 * notification to an employee through a three-part foreign key held in properties named after the
 * navigation.
 */
using Dalririo.Quiosque.Domain.Entidades;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Dalririo.Quiosque.Infra.Data.Mappings
{
    public class NotificacaoMap : IEntityTypeConfiguration<Notificacao>
    {
        public void Configure(EntityTypeBuilder<Notificacao> builder)
        {
            builder.ToTable(Notificacao.NomeTabela);

            builder.HasKey(n => n.Id);

            builder.Property(n => n.Id)
                .HasColumnName("ntfId");

            // The names come out as FuncionarioEmpresaId, FuncionarioEstabelecimentoId and
            // FuncionarioMatricula, the same pattern MovimentoMap builds.
            string employeeEmpresaId = nameof(Notificacao.Funcionario) + nameof(Funcionario.Empresa) + nameof(Funcionario.Empresa.Id);
            string employeeEstablishmentId = nameof(Notificacao.Funcionario) + nameof(Funcionario.EstabelecimentoId);
            string employeeId = nameof(Notificacao.Funcionario) + nameof(Funcionario.Matricula);

            // EF Core matches each name to the part of Funcionario's key in the same position, so
            // this list must follow that key's order.
            builder.HasOne(n => n.Funcionario)
                .WithMany()
                .HasForeignKey(employeeEmpresaId, employeeEstablishmentId, employeeId);

            // These calls set the foreign key properties to long and give their column names. No
            // converter is set on them here.
            builder.Property<long>(employeeEmpresaId).HasColumnName("funCodigoEmpresa");
            builder.Property<long>(employeeEstablishmentId).HasColumnName("funCodigoEstabelecimento");
            builder.Property<long>(employeeId).HasColumnName("funCodigoFuncionario");

            builder.Property(n => n.Titulo).HasColumnName("ntfTitulo");
            builder.Property(n => n.Descricao).HasColumnName("ntfDescricao");
            builder.Property(n => n.DataHoraCadastro).HasColumnName("ntfDataHoraNotificacao");
            builder.Property(n => n.DataHoraLeitura).HasColumnName("ntfDataHoraNotificacaoLida");
            builder.Property(n => n.Status).HasColumnName("Status");
        }
    }
}
