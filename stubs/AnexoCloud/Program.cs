// Stands in for the cloud attachment service, which can't be had here: keeps the files in a local folder.
using System.Globalization;
using Microsoft.AspNetCore.StaticFiles;

var builder = WebApplication.CreateBuilder(args);
var app = builder.Build();

// Files live in <root>/<empresaId>/<numeroSerie>/<Justificativa|Solicitacao>/<id>/<file>.
var raiz = app.Configuration["Armazenamento"] ?? Path.Combine(Path.GetTempPath(), "AnexoCloud");
var tiposConteudo = new FileExtensionContentTypeProvider();
string[] siglas = { "B", "KB", "MB", "GB" };

string Pasta(string tipo, long id, long empresaId, int numeroSerie) =>
    Path.Combine(raiz, empresaId.ToString(), numeroSerie.ToString(), tipo, id.ToString());

// Null when the name resolves anywhere but directly inside the folder ("../x", "a/b.pdf").
string? Arquivo(string pasta, string fileName)
{
    var completo = Path.GetFullPath(Path.Combine(pasta, fileName));
    return string.Equals(Path.GetDirectoryName(completo), Path.GetFullPath(pasta).TrimEnd(Path.DirectorySeparatorChar), StringComparison.Ordinal) ? completo : null;
}

string Legivel(long tamanho)
{
    double valor = tamanho;
    int degrau = 0;
    while (valor > 1024 && degrau < siglas.Length - 1)
    {
        degrau++;
        valor /= 1024;
    }
    return valor.ToString("0.#", CultureInfo.InvariantCulture) + " " + siglas[degrau];
}

Anexo[] Listar(string pasta) => Directory.Exists(pasta)
    ? Directory.GetFiles(pasta).Order(StringComparer.Ordinal).Select(f => new Anexo(Path.GetFileName(f), Legivel(new FileInfo(f).Length))).ToArray()
    : [];

IResult Falha(int status, string message) => Results.Json(new Resultado(false, message), statusCode: status);

foreach (var tipo in new[] { "Justificativa", "Solicitacao" })
{
    var rota = app.MapGroup($"{tipo}/{{id:long}}/Anexo");

    rota.MapPost("", async (long id, long empresaId, int numeroSerie, IFormFile anexo) =>
    {
        var pasta = Pasta(tipo, id, empresaId, numeroSerie);
        var caminho = Arquivo(pasta, anexo.FileName);
        if (caminho is null)
            return Falha(StatusCodes.Status400BadRequest, $"Nome de arquivo inválido: {anexo.FileName}");

        Directory.CreateDirectory(pasta);
        await using (var destino = File.Create(caminho))
            await anexo.CopyToAsync(destino);
        return Results.Json(new Resultado(true, $"Anexo {anexo.FileName} enviado com sucesso!"));
    }).DisableAntiforgery();

    rota.MapGet("", async (long id, long empresaId, int numeroSerie, string? fileName) =>
    {
        var pasta = Pasta(tipo, id, empresaId, numeroSerie);
        if (string.IsNullOrEmpty(fileName))
            return Results.Json(Listar(pasta));

        var caminho = Arquivo(pasta, fileName);
        if (caminho is null)
            return Falha(StatusCodes.Status400BadRequest, $"Nome de arquivo inválido: {fileName}");
        if (!File.Exists(caminho))
            return Falha(StatusCodes.Status404NotFound, $"Anexo {fileName} não encontrado");

        var conteudo = await File.ReadAllBytesAsync(caminho);
        var contentType = tiposConteudo.TryGetContentType(caminho, out var tipoConteudo) ? tipoConteudo : "application/octet-stream";
        return Results.Json(new Download(conteudo, conteudo.LongLength, contentType));
    });

    rota.MapDelete("", (long id, long empresaId, int numeroSerie, string? fileName) =>
    {
        var pasta = Pasta(tipo, id, empresaId, numeroSerie);
        var caminho = Arquivo(pasta, fileName ?? string.Empty);
        if (caminho is null)
            return Falha(StatusCodes.Status400BadRequest, $"Nome de arquivo inválido: {fileName}");
        if (!File.Exists(caminho))
            return Falha(StatusCodes.Status404NotFound, $"Anexo {fileName} não encontrado");

        File.Delete(caminho);
        return Results.Json(Listar(pasta));
    });
}

app.Run();

record Resultado(bool IsValid, string Message);
record Anexo(string FileName, string Size);
record Download(byte[] File, long Size, string ContentType);
