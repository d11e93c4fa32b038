/*
 * EF Core converter that stores a bool as a single character: true as 'S' and false as 'N'. On
 * reading, only 'S' gives true; 'N', a lowercase 's' or any other character gives false.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    public class BoolToCharConverter : ValueConverter<bool, char>
    {
        private static readonly Expression<System.Func<bool, char>> _convertToProvider;
        private static readonly Expression<System.Func<char, bool>> _convertToModel;

        public BoolToCharConverter(ConverterMappingHints mappingHints = null)
             : base(_convertToProvider, _convertToModel, mappingHints)
        { }

        /// <summary>
        /// Builds both expression trees once per type. The static constructor runs before the first
        /// instance, so the base constructor never receives null expressions.
        /// </summary>
        static BoolToCharConverter()
        {
            var parameterExpression = Expression.Parameter(typeof(bool), "value");
            _convertToProvider = Expression.Lambda<System.Func<bool, char>>(
                Expression.Condition(parameterExpression, Expression.Constant('S', typeof(char)), Expression.Constant('N', typeof(char))),
                new[] { parameterExpression });

            parameterExpression = Expression.Parameter(typeof(char), "value");
            _convertToModel = Expression.Lambda<System.Func<char, bool>>(
                Expression.Equal(Expression.Convert(parameterExpression, typeof(int)), Expression.Constant((int)'S', typeof(int))),
                new[] { parameterExpression });
        }
    }
}
