/*
 * Base for exceptions that carry an HTTP status code next to the message, so a catching layer can
 * read Status when it builds a response.
 */
using System;
using System.Net;

namespace Dalririo.Quiosque.Domain.Exceptions
{
    public abstract class HttpStatusException : ApplicationException
    {
        protected HttpStatusException(HttpStatusCode status, string message, Exception innerException = null) : base(message, innerException)
        {
            Status = status;
        }

        public HttpStatusCode Status { get; set; }
    }
}
