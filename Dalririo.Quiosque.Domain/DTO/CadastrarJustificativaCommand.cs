/*
 * A shared base holds the date-time, reason and type character, and EditarJustificativaCommand
 * reuses it too; the create request itself returns a long.
 */
using MediatR;
using System;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class CadastrarJustificativaCommand : CadastrarJustificativaCommandBase, IRequest<long>
	{
	}
	
	public class CadastrarJustificativaCommandBase
	{
		public DateTime DataHora { get; set; }
		public string Motivo { get; set; }
		public char TipoJustificativa { get; set; }
	}
}
