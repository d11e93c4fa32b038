/*
 * Stores a bool as an int, true as 1 and false as 0. Only a stored 1 reads back as true, so 2 or
 * -1 give false.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Linq.Expressions;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    public class BoolToIntConverter : ValueConverter<bool, int>
    {
        private static readonly Expression<System.Func<bool, int>> _convertToProvider = value => value ? 1 : 0;
        private static readonly Expression<System.Func<int, bool>> _convertToModel = value => value == 1;

        public BoolToIntConverter(ConverterMappingHints mappingHints = null)
            : base(_convertToProvider, _convertToModel, mappingHints)
        { }
    }
}
