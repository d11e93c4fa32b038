/*
 * Checks how hour amounts become text for daily totals and the hour bank. Hours are never folded
 * into days, and minutes always have two digits.
 */
using Dalririo.Quiosque.Domain.DTO;
using Dalririo.Quiosque.Domain.Handlers;
using System;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Texto de horas dos totais do dia e do banco de horas.
    /// </summary>
    public class HorasTextoTests
    {
        [Theory]
        [InlineData(26, 30, "26:30")]
        [InlineData(7, 5, "7:05")]
        public void TotalViewModel_MostraHorasTotaisEMinutosComDoisDigitos(int horas, int minutos, string esperado)
        {
            var total = new TotalViewModel("Normais", new TimeSpan(horas, minutos, 0), false, 'N');

            Assert.Equal(esperado, total.TotalHoras);
        }

        [Theory]
        [InlineData(135, "2:15")]
        [InlineData(-90, "-1:30")]
        [InlineData(-30, "-0:30")]
        public void ToHoursAndMinutes_ConverteMinutosEmHoras(double minutos, string esperado)
        {
            Assert.Equal(esperado, minutos.ToHoursAndMinutes());
        }

        [Fact]
        public void ToHoursAndMinutes_SomaOsDiasInteirosNasHoras()
        {
            // 170 hours are 7 days and 2 hours, so the days count back as 7 × 24 + 2 = 170.
            Assert.Equal("170:00", TimeSpan.FromHours(170).ToHoursAndMinutes());
        }
    }
}
