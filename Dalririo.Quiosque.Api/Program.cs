/*
 * Builds the web host, layers configuration, registers the services and sets up the HTTP pipeline,
 * then blocks in app.Run until shutdown. The INI and JSON sources are added after the builder's
 * defaults (appsettings, environment variables, command line), so their values win over those, and
 * the JSON file, added last, wins over the INI. JWT validation here and signing in
 * UsuarioService.LoginAsync both use Settings.JwtKey, so the two must always agree.
 */
using Dalririo.Quiosque.Api.Filters;
using Dalririo.Quiosque.Api.Services;
using Dalririo.Quiosque.Domain;
using Dalririo.Quiosque.Infra.Data;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.IdentityModel.Tokens;
using Microsoft.OpenApi.Models;
using System.IO;
using System.Net.Http;

namespace Dalririo.Quiosque.Api
{
    /// <summary>
    /// Starts the API: settings from appsettings, the WPE INI file and the file the configuration
    /// writer saves to, the kiosk services, JWT sign-in and Swagger.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            var configuration = builder.Configuration;
            var templates = Path.Combine(builder.Environment.ContentRootPath, "Templates");

            // ArquivoIni can only come from the builder's default sources, but Caminho is
            // evaluated after the INI source is added, so ArquivoConfiguracao may also be set in
            // the INI file. The INI path is resolved against the content root and the JSON path
            // against the working directory. A missing INI file stops startup.
            configuration
                .AddIniFile(Path.Combine(builder.Environment.ContentRootPath, configuration["ArquivoIni"] ?? "wpe.ini"), optional: false, reloadOnChange: true)
                .AddJsonFile(ConfigurationWriter.Caminho(configuration), optional: true, reloadOnChange: true);

            // Copied once at startup, so a later change to UrlDalririoCloud in a reloaded file
            // does not update IO.Client.Urls.BaseUrl.
            IO.Client.Urls.BaseUrl = configuration["UrlDalririoCloud"];

            builder.Services
                .AddQuiosque(configuration, builder.Environment)
                .AddDatabase()
                .AddUsuarioService<UsuarioService>()
                .AddConfigurationWriter<ConfigurationWriter>()
                .AddMailTemplate(options =>
                {
                    options.EsqueciSenha = Path.Combine(templates, "EsqueciSenha.html");
                    options.NovoUsuario = Path.Combine(templates, "NovoUsuario.html");
                    options.EmailTesteConfiguracao = Path.Combine(templates, "EmailTesteConfiguracao.html");
                });

            builder.Services.AddHttpContextAccessor();
            builder.Services.AddHttpClient();
            // Lets a class take HttpClient directly; each resolution creates a new client from
            // IHttpClientFactory, which pools the handlers.
            builder.Services.AddTransient(provider => provider.GetRequiredService<IHttpClientFactory>().CreateClient());
            builder.Services.AddControllers(options =>
            {
                options.Filters.Add<ExceptionFilter>();
                options.OutputFormatters.Add(new TextoOutputFormatter());
            });

            // Only the signature and lifetime are checked: issuer and audience validation are off,
            // and LoginAsync sets neither.
            builder.Services
                .AddAuthentication(JwtBearerDefaults.AuthenticationScheme)
                .AddJwtBearer(options => options.TokenValidationParameters = new TokenValidationParameters
                {
                    IssuerSigningKey = new SymmetricSecurityKey(Settings.JwtKey),
                    ValidateIssuer = false,
                    ValidateAudience = false
                });
            builder.Services.AddAuthorization();

            builder.Services.AddSwaggerGen(options =>
            {
                // Swagger UI sends the typed value as the Authorization header unchanged, so the
                // user must type the Bearer prefix. SecurityRequirementsOperationFilter refers to
                // the scheme named oauth2 by default.
                options.AddSecurityDefinition("oauth2", new OpenApiSecurityScheme
                {
                    Description = "Token JWT: Bearer {token}",
                    In = ParameterLocation.Header,
                    Name = "Authorization",
                    Type = SecuritySchemeType.ApiKey
                });
                options.OperationFilter<SecurityRequirementsOperationFilter>();
            });

            var app = builder.Build();

            app.UseSwagger();
            app.UseSwaggerUI();
            // Authentication must come before authorization so the user is already set when
            // endpoints are authorized.
            app.UseAuthentication();
            app.UseAuthorization();
            app.MapControllers();

            app.Run();
        }
    }
}
