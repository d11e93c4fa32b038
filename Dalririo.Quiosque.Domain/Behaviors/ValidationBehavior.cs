/*
 * Runs every registered FluentValidation validator on a MediatR request before its handler. If any
 * failure is found, it throws one ValidationException holding all of them; otherwise it calls
 * next.
 */
using FluentValidation;
using MediatR;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Domain.Behaviors
{
    public class ValidationBehavior<TRequest, TResponse> : IPipelineBehavior<TRequest, TResponse>
    {
        private readonly IEnumerable<IValidator<TRequest>> _validators;

        public ValidationBehavior(IEnumerable<IValidator<TRequest>> validators)
        {
            _validators = validators;
        }

        public Task<TResponse> Handle(TRequest request, CancellationToken cancellationToken, RequestHandlerDelegate<TResponse> next)
        {
            var context = new ValidationContext<TRequest>(request);
            // Select is lazy, so validators run only when ToList enumerates below. With no
            // validators registered, the list is empty and next runs.
            var validationResults = _validators
                                        .Select(v => v.Validate(context));
            var failures = validationResults.SelectMany(result => result.Errors).Where(f => f != null).ToList();
            if (failures.Any()) throw new ValidationException(failures);
            return next();
        }
    }
}
