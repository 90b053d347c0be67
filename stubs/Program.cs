// Stands in for the media proxy service: serves only its metadata endpoint, reading page counts with PdfPig.
using Newtonsoft.Json;
using PACS.MediaProxy;
using UglyToad.PdfPig;

var app = WebApplication.Create(args);
app.MapPost("/" + AvailableEndPoint.Metadata.Name, async (HttpRequest request) =>
{
    var files = JsonConvert.DeserializeObject<MetaRequest>(await new StreamReader(request.Body).ReadToEndAsync())?.Files;
    var response = files is { Length: > 0 }
        ? new MetaResponse(files.Select(GetMetaInfo).ToArray())
        : new MetaResponse(new MetaError("No files requested", null, null));
    return Results.Content(JsonConvert.SerializeObject(response), "application/json");
});
app.Run();

static MetaInfo GetMetaInfo(string file)
{
    try
    {
        using var document = PdfDocument.Open(file);
        return new MetaInfo(file, document.NumberOfPages);
    }
    catch (Exception e)
    {
        return new MetaInfo(new MetaError($"Can't read {file}", e.Message, e.InnerException?.Message));
    }
}
