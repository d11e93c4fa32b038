/*
 * Init-only period entry with an id, display text and a selected flag.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
	public class PeriodoViewModel
	{
		public long Id { get; init; }
		public string Periodo { get; init; }
		public bool Selecionado { get; init; }
	}
}
