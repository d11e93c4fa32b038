/*
 * Reuses the justification fields; the id is internal and is set only through SetId.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
	public class EditarJustificativaCommand : CadastrarJustificativaCommandBase, IRequest
	{
		internal long Id { get; private set; }

		public void SetId(long id)
		{
			Id = id;
		}
	}
}
