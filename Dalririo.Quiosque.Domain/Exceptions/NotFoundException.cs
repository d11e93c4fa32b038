/*
 * Exception for a missing resource; it always sets the status to HttpStatusCode.NotFound and keeps
 * an optional inner exception.
 */
using System;
using System.Net;

namespace Dalririo.Quiosque.Domain.Exceptions
{
    public class NotFoundException : HttpStatusException
    {
        public NotFoundException(string message, Exception innerException = null) : base(HttpStatusCode.NotFound, message, innerException)
        {
        }
    }
}
