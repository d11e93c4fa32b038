/*
 * Stores a long in an int column through text: long.ToString() is parsed with int.Parse, so a
 * value outside int's range throws OverflowException. Only positive stored values are read back;
 * zero and negatives read as 0.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    public class LongToIntConverter : ValueConverter<long, int>
    {
        private static readonly Expression<System.Func<long, int>> _convertToProvider = value => value != 0 ? int.Parse(value.ToString()) : 0;
        private static readonly Expression<System.Func<int, long>> _convertToModel = value => value > 0 ? int.Parse(value.ToString()) : 0;

        public LongToIntConverter(ConverterMappingHints mappingHints = null)
            : base(_convertToProvider, _convertToModel, mappingHints)
        { }
    }
}
