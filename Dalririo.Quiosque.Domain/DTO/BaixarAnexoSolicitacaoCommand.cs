/*
 * A MediatR request naming one attachment file of a solicitation by id and file name, answered
 * with a byte array and a string.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	/// <summary>
	/// The tuple's elements are unnamed, so callers read them as Item1 and Item2 or deconstruct
	/// them.
	/// </summary>
	public class BaixarAnexoSolicitacaoCommand : IRequest<(byte[], string)>, ISolicitacaoIdCommand
	{
		public BaixarAnexoSolicitacaoCommand(long solicitacaoId, string fileName)
		{
			SolicitacaoId = solicitacaoId;
			FileName = fileName;
		}
		
		public long SolicitacaoId { get; set; }
		public string FileName { get; set; }
	}
}
