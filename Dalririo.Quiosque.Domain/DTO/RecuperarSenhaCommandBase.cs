/*
 * Code is internal with a private setter, so code outside the assembly can only supply it through
 * SetCode.
 */
namespace Dalririo.Quiosque.Domain.DTO
{
    public class RecuperarSenhaCommandBase
    {
        public string NovaSenha { get; set; } = default!;
        internal string Code { get; private set; } = default!;
        public void SetCode(string code) => Code = code;
    }
}
