using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;

namespace Dalririo.Quiosque.Api.Tests
{
    /// <summary>
    /// Reading of paged JSON answers, and parameterised commands through the program's own
    /// DbContext for data that no endpoint changes.
    /// </summary>
    internal static class Extensoes
    {
        public static IEnumerable<JsonElement> Itens(this JsonElement pagina) => pagina.GetProperty("items").EnumerateArray();

        public static IEnumerable<string> Valores(this IEnumerable<JsonElement> itens, string nome) => itens.Select(i => i.GetProperty(nome).ToString());

        public static async Task ExecutarAsync(this QuiosqueFactory factory, FormattableString sql)
        {
            using var scope = factory.Services.CreateScope();
            await scope.ServiceProvider.GetRequiredService<DbContext>().Database.ExecuteSqlInterpolatedAsync(sql);
        }
    }
}
