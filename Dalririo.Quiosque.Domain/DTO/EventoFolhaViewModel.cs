namespace Dalririo.Quiosque.Domain.DTO
{
	public class EventoFolhaViewModel
	{
		public int Codigo { get; set; }
		public string Descricao { get; set; }
		public decimal Referencia { get; set; }
		public decimal Valor { get; set; }
		/// <summary>
		/// Codes below 500 count as earnings, plus 906; everything else counts as a deduction.
		/// </summary>
		public bool Vencimento => Codigo < 500 || Codigo == 906; // 906 é de acerto e tem código negativo
	}
}
