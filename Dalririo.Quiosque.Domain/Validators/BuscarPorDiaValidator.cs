/*
 * Shared rule for IBuscarPorDiaCommand: Dia must pass CampoObrigatorio, and commands with that
 * interface can Include it.
 */
using Dalririo.Quiosque.Domain.DTO;
using FluentValidation;

namespace Dalririo.Quiosque.Domain.Validators
{
    public class BuscarPorDiaValidator : AbstractValidator<IBuscarPorDiaCommand>
    {
        public BuscarPorDiaValidator()
        {
            RuleFor(c => c.Dia)
                .CampoObrigatorio();
        }
    }
}
