/*
 * Employee and company header data of a payslip, filled by FolhaRepository.BuscarFolhaViewModel.
 * PIS, CBO, inscription number and CEP arrive already converted to strings, while the department,
 * section and setor codes stay numeric.
 */
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class FuncionarioFolhaViewModel
	{
		public long Codigo { get; set; }
		public string Nome { get; set; }
		public DateTime Admissao { get; set; }
		public string CBO { get; set; }
		public string Cargo { get; set; }
		public long DepartamentoId { get; set; }
		public long SecaoId { get; set; }
		public long SetorId { get; set; }
		public string PIS { get; set; }
	}

	public class EmpresaFolhaViewModel
	{
		public string RazaoSocial { get; set; }
		public string NumeroInscricao { get; set; }
		public string Endereco { get; set; }
		public string NumeroEndereco { get; set; }
		public string Bairro { get; set; }
		public string Cep { get; set; }
		public string Cidade { get; set; }
		public string Estado { get; set; }
	}
}
