/*
 * Checks the value converters for the WPE columns and the paging of requests. TimeConverter stores
 * a TimeSpan as a decimal whose integer part is hours and whose fraction is minutes over 100.
 * DateConverter stores a date as the digits of year, month and day, and both converters must
 * round-trip. The paging fact asks for page 2 of size 1 of request list 1.
 */
using Dalririo.Quiosque.Infra.Data.ValueConverters;
using System;
using System.Globalization;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Storage rules the WPE columns rest on: hours.minutes times, yyyyMMdd dates and paging.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class ConversoresTests
    {
        private readonly QuiosqueFactory _factory;

        public ConversoresTests(QuiosqueFactory factory) => _factory = factory;

        /// <summary>
        /// Hours past 23 stay as hours, so 26:05 is stored as 26.05; a negative span of -1:30 gives
        /// -1.30, with the sign on the whole value.
        /// </summary>
        [Theory]
        [InlineData(0, 0, "0")]
        [InlineData(8, 30, "8.30")]
        [InlineData(23, 59, "23.59")]
        [InlineData(26, 5, "26.05")]
        [InlineData(-1, -30, "-1.30")]
        public void TimeConverter_GuardaHorasPontoMinutos_EVolta(int horas, int minutos, string decimalEsperado)
        {
            var conversor = new TimeConverter();
            var tempo = new TimeSpan(horas, minutos, 0);

            // ConvertToProvider returns object, and the cast requires the stored value to be a
            // decimal.
            var valor = (decimal)conversor.ConvertToProvider(tempo);

            Assert.Equal(decimal.Parse(decimalEsperado, CultureInfo.InvariantCulture), valor);
            // Reading the decimal back must give the same span.
            Assert.Equal(tempo, (TimeSpan?)conversor.ConvertFromProvider(valor));
        }

        /// <summary>
        /// DateTime(1, 1, 1) is DateTime.MinValue, which stores as 0 and reads back unchanged;
        /// other dates store as year * 10000 + month * 100 + day.
        /// </summary>
        [Theory]
        [InlineData(1, 1, 1, "0")]
        [InlineData(2021, 3, 5, "20210305")]
        public void DateConverter_GuardaAnoMesDia_ESemDataComoZero(int ano, int mes, int dia, string decimalEsperado)
        {
            var conversor = new DateConverter();
            var data = new DateTime(ano, mes, dia);

            var valor = (decimal)conversor.ConvertToProvider(data);

            Assert.Equal(decimal.Parse(decimalEsperado, CultureInfo.InvariantCulture), valor);
            Assert.Equal(data, (DateTime)conversor.ConvertFromProvider(valor));
        }

        [Fact]
        public async Task Paginacao_DaAPaginaPedida_EOTotalDeTodas()
        {
            var cliente = await _factory.ClienteAsync();

            // Two requests are seeded for this id; page 2 of size 1 holds the second, while
            // totalItems counts both.
            var pagina = await cliente.GetFromJsonAsync<JsonElement>("/Solicitacao/1?pagina=2&tamanhoPagina=1");

            Assert.Equal(2, pagina.GetProperty("totalItems").GetInt64());
            Assert.Equal("Marcacao ajustada, confira o cartao ponto.", Assert.Single(pagina.GetProperty("items").EnumerateArray()).GetProperty("mensagem").GetString());
        }
    }
}
