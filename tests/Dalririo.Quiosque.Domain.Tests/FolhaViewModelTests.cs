/*
 * Sorts payslip events by code. 499 and 906 are earnings, 3000 + 100 = 3100. 500 and 905 are
 * deductions, 400 + 50 = 450. The net is 3100 − 450 = 2650. Codes 499 and 500 sit on either side
 * of the boundary, and 905 shows that only 906 counts as an earning in the high range.
 */
using Dalririo.Quiosque.Domain.DTO;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Totais do holerite: códigos abaixo de 500 e o 906 são vencimentos, os demais descontos.
    /// </summary>
    public class FolhaViewModelTests
    {
        [Fact]
        public void Totais_SeparamVencimentosEDescontosPeloCodigo()
        {
            var eventos = new[]
            {
                new EventoFolhaViewModel { Codigo = 499, Valor = 3000m },
                new EventoFolhaViewModel { Codigo = 906, Valor = 100m },
                new EventoFolhaViewModel { Codigo = 500, Valor = 400m },
                new EventoFolhaViewModel { Codigo = 905, Valor = 50m }
            };

            // The other constructor arguments are null, so the totals come from the events alone.
            var folha = new FolhaViewModel("03/2024", null, null, null, eventos);

            Assert.Equal(3100m, folha.TotalVencimentos);
            Assert.Equal(450m, folha.TotalDescontos);
            Assert.Equal(2650m, folha.TotalLiquido);
        }
    }
}
