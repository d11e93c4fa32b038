/*
 * Immutable profile view of an employee with name, department, role, admission date, PIS and
 * email, all set once by the constructor.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class PerfilViewModel
	{
		public PerfilViewModel(string nome, string departamento, string funcao, DateTime dataAdmissao, string pis, string email)
		{
			Nome = nome;
			Departamento = departamento;
			Funcao = funcao;
			DataAdmissao = dataAdmissao;
			Pis = pis;
			Email = email;
		}

		public string Nome { get; }
		public string Departamento { get; }
		public string Funcao { get; }
		public DateTime DataAdmissao { get; }
		public string Pis { get; }
		public string Email { get; }
	}
}
