/*
 * Integration tests of period totals, hour-bank statement lines and pay periods, checked against
 * sample data dated relative to today (the current period starts 14 days back, the bank 44 days
 * back). Two tests change a database row through SQL and put it back in a finally block, since
 * every test in the collection sees the same database.
 */
using System;
using System.Linq;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Totals, hour bank statement and pay periods of the sample employee.
    /// </summary>
    [Collection(ApiCollection.Nome)]
    public class TotalBancoHorasPeriodoTests
    {
        private readonly QuiosqueFactory _factory;

        public TotalBancoHorasPeriodoTests(QuiosqueFactory factory) => _factory = factory;

        [Fact]
        public async Task Totais_DoPeriodoEDoDia()
        {
            var cliente = await _factory.ClienteAsync();

            var periodo = await cliente.GetFromJsonAsync<JsonElement>("/Total/2");
            var dia = await cliente.GetFromJsonAsync<JsonElement>($"/Total/Dia/{DateTime.Today.AddDays(-2):yyyy-MM-dd}");

            // Normal hours across period 2 add up to 23:30.
            Assert.Equal("23:30", periodo.EnumerateArray().Single(t => t.GetProperty("descricao").GetString() == "HORAS NORMAIS").GetProperty("totalHoras").GetString());
            // The day two days back has exactly these two totals, in this order.
            Assert.Equal(new[] { "HORAS NORMAIS 7:30", "ATRASO 0:30" }, dia.EnumerateArray().Select(t => $"{t.GetProperty("descricao")} {t.GetProperty("totalHoras")}"));
        }

        [Fact]
        public async Task BancoHoras_AbreComOSaldoAnteriorEAcumula()
        {
            var linhas = await (await _factory.ClienteAsync()).GetFromJsonAsync<JsonElement>("/BancoHoras/2");

            // Each line is credit, debit, balance. The first line only carries the earlier balance
            // of 2:45. Then 2:45 − 0:30 = 2:15, and 2:15 + 1:30 = 3:45.
            Assert.Equal(new[] { "0:00 0:00 2:45", "0:00 -0:30 2:15", "1:30 0:00 3:45" },
                linhas.EnumerateArray().Select(l => $"{l.GetProperty("credito")} {l.GetProperty("debito")} {l.GetProperty("saldo")}"));
        }

        [Fact]
        public async Task BancoHoras_BancoQueComecaDepoisDoPeriodo_AbreZerado()
        {
            var cliente = await _factory.ClienteAsync();
            // Moves the bank start to 20 days back, so per the test name the bank begins after
            // period 1 and no earlier balance is carried.
            await MoverInicioBancoAsync(DateTime.Today.AddDays(-20));
            try
            {
                var linhas = await cliente.GetFromJsonAsync<JsonElement>("/BancoHoras/1");

                // With nothing carried over, the first line opens at 0:00.
                Assert.Equal("0:00", linhas.EnumerateArray().First().GetProperty("saldo").GetString());
            }
            finally
            {
                // Puts back the start 44 days back that the other bank test's balances depend on.
                await MoverInicioBancoAsync(DateTime.Today.AddDays(-44));
            }
        }

        [Fact]
        public async Task BancoHoras_SemExtratoLiberado_DaUmaLinhaZerada()
        {
            var cliente = await _factory.ClienteAsync();
            // With the statement turned off, the route returns a single line with a zero balance.
            await AlterarExtratoAsync("N");
            try
            {
                var linhas = await cliente.GetFromJsonAsync<JsonElement>("/BancoHoras/2");

                Assert.Equal("0:00", Assert.Single(linhas.EnumerateArray()).GetProperty("saldo").GetString());
            }
            finally
            {
                // Turns the statement back on for the other tests.
                await AlterarExtratoAsync("S");
            }
        }

        [Fact]
        public async Task Periodos_ListaEAtual()
        {
            var cliente = await _factory.ClienteAsync();

            var periodos = await cliente.GetFromJsonAsync<JsonElement>("/Periodo");
            var atual = await cliente.GetFromJsonAsync<JsonElement>("/Periodo/Atual");

            // Both periods are listed newest first, and only period 2 is marked selected.
            Assert.Equal(new[] { "2 True", "1 False" }, periodos.EnumerateArray().Select(p => $"{p.GetProperty("id")} {p.GetProperty("selecionado")}"));
            Assert.Equal(2, atual.GetProperty("periodoId").GetInt64());
            // The current period starts at midnight 14 days back.
            Assert.Equal(DateTime.Today.AddDays(-14), atual.GetProperty("dataInicio").GetDateTime());
        }

        /// <summary>
        /// The date is formatted as yyyyMMdd and parsed to a long, so the column is written as a
        /// number and not a quoted string.
        /// </summary>
        private Task MoverInicioBancoAsync(DateTime inicio) =>
            _factory.ExecutarAsync($"UPDATE APO211 SET BCH_DT_BCH = {long.Parse(inicio.ToString("yyyyMMdd"))} WHERE BCH_COD_EMP = 1 AND BCH_COD_FUN = 1");

        private Task AlterarExtratoAsync(string valor) =>
            _factory.ExecutarAsync($"UPDATE APO108 SET VAR_VAL_VAR = {valor} WHERE VAR_COD_EMP = 1 AND VAR_NOME_VAR = 'QUIOSQUE_EXTRATOBANCOHORAS'");
    }
}
