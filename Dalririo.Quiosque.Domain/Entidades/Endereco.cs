/*
 * Street address whose postal code is kept as two numbers.
 */
namespace Dalririo.Quiosque.Domain.Entidades
{
    public class Endereco
    {
        public string Rua { get; }
        public int Numero { get; }
        public string Bairro { get; }
        public Cep Cep { get; }
        public string Cidade { get; }
        public string Estado { get; }
    }

    public class Cep
    {
        public int PrimeiroCodigo { get; }
        public int SegundoCodigo { get; }
        /// <summary>
        /// Pads both parts with zeros: PrimeiroCodigo 1310 and SegundoCodigo 5 give "01310-005".
        /// </summary>
        public string Valor => string.Format("{0:00000}-{1:000}", PrimeiroCodigo, SegundoCodigo);
        public override string ToString()
        {
            return Valor;
        }
    }
}
