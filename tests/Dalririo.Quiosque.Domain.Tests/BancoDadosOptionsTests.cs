/*
 * Builds an in-memory configuration whose "Base Dados" values are encrypted with Settings.KeyIni,
 * registers the services through AddQuiosque as Production, and resolves BancoDadosOptions. The
 * test checks that the decrypted login is split into user and password at its first dot.
 */
using Dalririo.Quiosque.Domain.Options;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting.Internal;
using Microsoft.Extensions.Options;
using SolvaLio.CrossCutting.Criptografia;
using System.Collections.Generic;
using Xunit;

namespace Dalririo.Quiosque.Domain.Tests
{
    /// <summary>
    /// Conexão lida da seção "Base Dados" do wpe.ini, com o login "usuario.senha" criptografado.
    /// </summary>
    public class BancoDadosOptionsTests
    {
        [Theory]
        [InlineData("quiosque.se.nha", "quiosque", "se.nha")]
        [InlineData("quiosque", "quiosque", "")]
        public void Login_SeparaUsuarioESenhaNoPrimeiroPonto(string login, string usuario, string senha)
        {
            var configuracao = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["Base Dados:BancoDados"] = "MySql",
                ["Base Dados:Login"] = login.Criptografar(Settings.KeyIni),
                ["Base Dados:NumeroIPHost"] = "127.0.0.1".Criptografar(Settings.KeyIni),
                ["Base Dados:DataBaseName"] = "wpe".Criptografar(Settings.KeyIni),
                ["Base Dados:DataSourceName"] = "wpe".Criptografar(Settings.KeyIni)
            }).Build();
            var services = new ServiceCollection().AddSingleton<IConfiguration>(configuracao);
            // The same configuration goes both into the container and directly into AddQuiosque.
            services.AddQuiosque(configuracao, new HostingEnvironment { EnvironmentName = "Production" });

            // Reading Value runs the options setup, which is where decryption and the split take
            // place.
            var opcoes = services.BuildServiceProvider().GetRequiredService<IOptions<BancoDadosOptions>>().Value;

            Assert.Equal((usuario, senha), (opcoes.Usuario, opcoes.Senha));
        }
    }
}
