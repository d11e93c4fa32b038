/*
 * Employee record with login credentials and links to company, department, section, sector and
 * function. The password is stored only in its Criptografar form: AlterarSenha sets it and
 * CompararSenha checks against it. Pis and Contato format the employee's number and choose an
 * e-mail for display.
 */
using Dalririo.Quiosque.Domain.Resources;
using SolvaLio.CrossCutting.Criptografia;
using System;

namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Funcionario
    {
        public const string NomeTabela = "FOL201";
        public long EmpresaId { get; }
        public long EstabelecimentoId { get; }
        public long Matricula { get; }
        public string Nome { get; }
        public string Usuario { get; }
        public string Senha { get; private set; }
        public long Cpf { get; }
        public Pis Pis { get; }
        public DateTime DataAdmissao { get; }
        public DateTime DataDemissao { get; }
        public Contato Contato { get; }
        public Empresa Empresa { get; }
        public Departamento Departamento { get; }
        public Secao Secao { get; }
        public Setor Setor { get; }
        public Funcao Funcao { get; }

        /// <summary>
        /// Rejects null, empty or whitespace input with an ArgumentException naming senha, before
        /// anything is stored.
        /// </summary>
        public void AlterarSenha(string senha)
        {
            if (String.IsNullOrWhiteSpace(senha))
                throw new ArgumentException(string.Format(Strings.P1_NaoPodeSerNulaOuVazia, nameof(senha)), nameof(senha));

            Senha = senha.Criptografar("<chave-criptografia>");
        }

        /// <summary>
        /// Transforms the input with the same key as AlterarSenha and compares the result to Senha;
        /// both places must pass the same key, or stored passwords stop matching.
        /// </summary>
        public bool CompararSenha(string senha) => senha.Criptografar("<chave-criptografia>").Equals(Senha);
    }
    public class Pis
    {
        public long Numero { get; set; }
        public override string ToString()
        {
            // Eleven-digit mask: 12345678901 becomes "123.45678.90-1".
            return Numero.ToString(@"000\.00000\.00\-0");
        }
    }
    public class Contato
    {
        public string Email1 { get; }
        public string Email2 { get; }
        public override string ToString()
        {
            // Email1 wins when it is not blank, then Email2; otherwise the resource text for no
            // e-mail is returned.
            if (!string.IsNullOrWhiteSpace(Email1))
                return Email1;
            if (!string.IsNullOrWhiteSpace(Email2))
                return Email2;
            return Strings.NenhumEmailCadastrado;
        }
    }
}
