/*
 * Stores a DateTime as a decimal holding its date in yyyyMMdd form. The date is formatted to eight
 * digits and parsed as a decimal, so the time of day is dropped. default(DateTime) is written as
 * 0, and 0 or any negative value reads back as default(DateTime).
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using System.Linq.Expressions;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    public class DateConverter : ValueConverter<DateTime, decimal>
    {
        private static readonly Expression<Func<DateTime, decimal>> _convertToProvider;
        private static readonly Expression<Func<decimal, DateTime>> _convertToModel;

        public DateConverter(ConverterMappingHints mappingHints = null)
             : base(_convertToProvider, _convertToModel, mappingHints)
        { }

        static DateConverter()
        {
            var parameterExpression = Expression.Parameter(typeof(DateTime), "date");
            _convertToProvider = Expression.Lambda<Func<DateTime, decimal>>(
                Expression.Condition(Expression.NotEqual(parameterExpression, Expression.Constant(default(DateTime))), Expression.Call(null, typeof(decimal).GetMethod("Parse", new[] { typeof(string) }), Expression.Call(parameterExpression, typeof(DateTime).GetMethod("ToString", new[] { typeof(string) }), Expression.Constant("yyyyMMdd", typeof(string)))), Expression.Constant(0M)),
                new[] { parameterExpression });

            parameterExpression = Expression.Parameter(typeof(decimal), "value");
            // Positive values are turned back to text with decimal.ToString() and parsed by
            // ParseExact with yyyyMMdd under the current culture. Text that does not fit that
            // pattern exactly, such as one with decimal places, throws FormatException.
            _convertToModel = Expression.Lambda<Func<decimal, DateTime>>(
                Expression.Condition(Expression.GreaterThan(parameterExpression, Expression.Constant(0M)), Expression.Call(null, typeof(DateTime).GetMethod("ParseExact", new[] { typeof(string), typeof(string), typeof(IFormatProvider) }), Expression.Call(parameterExpression, typeof(decimal).GetMethod("ToString", Array.Empty<Type>())), Expression.Constant("yyyyMMdd"), Expression.Property(null, typeof(System.Globalization.CultureInfo).GetMethod("get_CurrentCulture", Array.Empty<Type>()))), Expression.Constant(default(DateTime))),
                new[] { parameterExpression });
        }
    }
}
