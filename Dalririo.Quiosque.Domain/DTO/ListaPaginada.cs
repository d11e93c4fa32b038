/*
 * One page of items plus the total count across all pages; Items starts as an empty list.
 */
using System.Collections.Generic;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class ListaPaginada<T>
	{
		public long TotalItems { get; set; }
		public List<T> Items { get; init; } = new();
	}
}
