/*
 * A MediatR request naming a dynamic variable, and the view model holding its value.
 */
using MediatR;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class BuscarVariavelDinamicaCommand : IRequest<VariavelDinamicaViewModel>
    {
        public string NomeVariavel { get; set; }
    }

    public class VariavelDinamicaViewModel
    {
        public VariavelDinamicaViewModel(string valorVariavel)
        {
            // Upper-cased under the current culture; a null argument throws here.
            ValorVariavel = valorVariavel.ToUpper();
        }
        public string ValorVariavel { get; }
    }
}
