using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Dalririo.Quiosque.Infra.Data.ValueConverters
{
    /// <summary>
    /// Maps int to a decimal column, for example 123 as 123M.
    /// </summary>
    public class IntConverter : ValueConverter<int, decimal>
    {
        public IntConverter(ConverterMappingHints mappingHints = null)
             : base(valor => valor, valor => (int)valor, mappingHints)
        { }
    }
}
