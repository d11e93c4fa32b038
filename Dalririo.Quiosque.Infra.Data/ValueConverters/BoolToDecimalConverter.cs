/*
 * Stores a bool as a decimal flag: true writes 1 and false writes 0, through an int constant
 * converted to decimal. Reading compares with 1M, so 1 and 1.00 read as true while 0, 2 or 0.5
 * read as false.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    public class BoolToDecimalConverter : ValueConverter<bool, decimal>
    {
        private static readonly Expression<System.Func<bool, decimal>> _convertToProvider;
        private static readonly Expression<System.Func<decimal, bool>> _convertToModel;

        public BoolToDecimalConverter(ConverterMappingHints mappingHints = null)
             : base(_convertToProvider, _convertToModel, mappingHints)
        { }

        /// <summary>
        /// The trees are built in the static constructor, so they exist before any instance hands
        /// them to the base class.
        /// </summary>
        static BoolToDecimalConverter()
        {
            var parameterExpression = Expression.Parameter(typeof(bool), "value");
            _convertToProvider = Expression.Lambda<System.Func<bool, decimal>>(
                Expression.Convert(Expression.Condition(parameterExpression, Expression.Constant(1, typeof(int)), Expression.Constant(0, typeof(int))), typeof(decimal)),
                new[] { parameterExpression });

            parameterExpression = Expression.Parameter(typeof(decimal), "value");
            _convertToModel = Expression.Lambda<System.Func<decimal, bool>>(
                Expression.Equal(parameterExpression, Expression.Constant(1M, typeof(decimal))),
                new[] { parameterExpression });
        }
    }
}
