/*
 * Claim type names; the nameof constants equal their member names, such as "EmpresaId", while Pis
 * is "PIS".
 */
using System;

namespace Dalririo.Quiosque.Domain.Enumerators
{
    public sealed class WpeClaimTypes
    {
        public const String EmpresaId = nameof(EmpresaId);
        public const String EstabelecimentoId = nameof(EstabelecimentoId);
        public const String Matricula = nameof(Matricula);
        public const String Pis = "PIS";
    }
}
