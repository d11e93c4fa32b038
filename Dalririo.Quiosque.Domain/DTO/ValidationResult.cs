/*
 * Turns FluentValidation failures into a dictionary keyed by property name, so they can be
 * returned as a Result.
 */
using FluentValidation;
using FluentValidation.Results;
using System.Collections.Generic;
using System.Linq;

namespace Dalririo.Quiosque.Domain.DTO
{
    public class ValidationResult : Result
    {
        public ValidationResult(ValidationException validationException) : this(validationException.Errors)
        {
            
        }

        public ValidationResult(IEnumerable<ValidationFailure> erros)
        {
            // One failure maps to its message string; several map to a string array. For example,
            // two Email failures give Email mapped to both messages.
            Erros = erros.GroupBy(v => v.PropertyName)
                    .ToDictionary(v => v.Key, v => v.Count() > 1 ? v.Select(e => e.ErrorMessage).ToArray() : (object)v.First().ErrorMessage);
        }

        public Dictionary<string, object> Erros { get; set; }
    }
}
