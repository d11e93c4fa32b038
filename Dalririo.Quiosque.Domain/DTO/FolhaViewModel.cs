/*
 * Payslip view model that keeps running totals as events arrive. The constructor passes each
 * supplied event to Add, which appends it and adds its value either to vencimentos or to
 * descontos, depending on the event's Vencimento flag. The net total is computed on each read.
 */
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class FolhaViewModel
	{
		private readonly List<EventoFolhaViewModel> _eventos = new();

		public string Periodo { get; } = string.Empty;

		public FolhaViewModel(string periodo, FuncionarioFolhaViewModel funcionario, CalculoFolhaViewModel calculo, EmpresaFolhaViewModel empresa, IEnumerable<EventoFolhaViewModel> eventos)
		{
			Funcionario = funcionario;
			Calculo = calculo;
			Empresa = empresa;
			Periodo = periodo;

			foreach (var evento in eventos)
			{
				Add(evento);
			}
		}

		public FuncionarioFolhaViewModel Funcionario { get; }
		/// <summary>
		/// Read-only view of the private list; since events enter only through Add, the totals stay
		/// in step with the list.
		/// </summary>
		public IReadOnlyList<EventoFolhaViewModel> Eventos => _eventos;
		public CalculoFolhaViewModel Calculo { get; }
		public EmpresaFolhaViewModel Empresa { get; }

		public decimal TotalVencimentos { get; private set; }
		public decimal TotalDescontos { get; private set; }
		public decimal TotalLiquido => TotalVencimentos - TotalDescontos;

		public void Add(EventoFolhaViewModel evento)
		{
			_eventos.Add(evento);

			if (evento.Vencimento)
			{
				TotalVencimentos += evento.Valor;
			}
			else
			{
				// Every event not flagged Vencimento counts as a discount; for example, a 1000
				// vencimento and a 200 desconto give a TotalLiquido of 800.
				TotalDescontos += evento.Valor;
			}
		}
	}
}
