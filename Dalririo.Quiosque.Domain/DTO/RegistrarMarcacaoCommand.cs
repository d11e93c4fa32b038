/*
 * MediatR request with no response that registers a time mark from a password, a Gmt value and
 * coordinates.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class RegistrarMarcacaoCommand : IRequest
	{
		public string Senha { get; set; }
		public decimal Gmt { get; set; }
		public CoordenadasCommand Coordenadas { get; set; }
	}
}
