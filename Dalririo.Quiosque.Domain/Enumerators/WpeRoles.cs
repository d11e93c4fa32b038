/*
 * Role names, each constant equal to its member name: "Admin" and "User".
 */
using System;

namespace Dalririo.Quiosque.Domain.Enumerators
{
    public sealed class WpeRoles
    {
        public const String Admin = nameof(Admin);
        public const String User = nameof(User);
    }
}
