/*
 * Stores a long as a decimal by passing it through text: writing parses long.ToString() as a
 * decimal, and 0 is written directly. Reading keeps only values above zero, re-parses them through
 * decimal text and casts them to long with decimal's explicit operator. Zero and negative values
 * read as 0.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    public class LongConverter : ValueConverter<long, decimal>
    {
        private static readonly Expression<Func<long, decimal>> _convertToProvider;
        private static readonly Expression<Func<decimal, long>> _convertToModel;

        public LongConverter(ConverterMappingHints mappingHints = null)
             : base(_convertToProvider, _convertToModel, mappingHints)
        { }

        static LongConverter()
        {
            var parameterExpression = Expression.Parameter(typeof(long), "value");
            _convertToProvider = Expression.Lambda<Func<long, decimal>>(
                Expression.Condition(Expression.NotEqual(parameterExpression, Expression.Constant(0L)), Expression.Call(null, typeof(decimal).GetMethod("Parse", new[] { typeof(string) }), Expression.Call(parameterExpression, typeof(long).GetMethod("ToString", Array.Empty<Type>()))), Expression.Constant(0M)),
                new[] { parameterExpression });

            parameterExpression = Expression.Parameter(typeof(decimal), "value");
            // The cast uses decimal's op_Explicit to long, found by reflection when the type is
            // first used. It truncates toward zero, so 12.7 reads as 12, and a value beyond
            // long.MaxValue throws OverflowException.
            _convertToModel = Expression.Lambda<Func<decimal, long>>(
                Expression.Convert(Expression.Condition(Expression.GreaterThan(parameterExpression, Expression.Constant(0M)), Expression.Call(null, typeof(decimal).GetMethod("Parse", new[] { typeof(string) }), Expression.Call(parameterExpression, typeof(decimal).GetMethod("ToString", Array.Empty<Type>()))), Expression.Constant(0M)), typeof(long), typeof(decimal).GetMethods(BindingFlags.Public | BindingFlags.DeclaredOnly | BindingFlags.Static).Single(m => m.Name == "op_Explicit" && m.ReturnType == typeof(long) && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { typeof(decimal) }))),
                new[] { parameterExpression });
        }
    }
}
