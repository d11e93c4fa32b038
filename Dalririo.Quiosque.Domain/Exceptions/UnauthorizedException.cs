/*
 * Exception for a denied operation; it always sets Status to HttpStatusCode.Unauthorized and takes
 * no inner exception.
 */
using System.Net;

namespace Dalririo.Quiosque.Domain.Exceptions
{
    public class UnauthorizedException : HttpStatusException
    {
        public UnauthorizedException(string message) : base(HttpStatusCode.Unauthorized, message)
        {
        }
    }
}
