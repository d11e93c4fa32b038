using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Exceptions;
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;

namespace Dalririo.Quiosque.Api.Filters
{
    /// <summary>
    /// Answers a failed validation with 400 and its error dictionary, and an HttpStatusException
    /// with its status; other exceptions pass on.
    /// </summary>
    public class ExceptionFilter : IExceptionFilter
    {
        public void OnException(ExceptionContext context)
        {
            switch (context.Exception)
            {
                case ValidationException validationException:
                    context.Result = new BadRequestObjectResult(new ValidationResult(validationException));
                    break;
                case HttpStatusException httpStatusException:
                    context.Result = new ObjectResult(new Result(false, httpStatusException.Message)) { StatusCode = (int)httpStatusException.Status };
                    break;
                default:
                    return;
            }

            context.ExceptionHandled = true;
        }
    }
}
