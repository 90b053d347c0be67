/*
 * Tests MetaInfoProvider against a service started in-process on a loopback port. The static field
 * starts that service once, when the class is first used, so every test shares it. The tests check
 * page counts next to per-file errors, a null result when no files are sent, and an
 * HttpRequestException for an endpoint that the service does not map.
 */
using System.Net;
using System.Net.Sockets;
using PACS.MediaProxy;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Writer;
using Xunit;

public class MetaInfoProviderTests
{
    static readonly string Service = StartService();

    static string StartService()
    {
        // Port 0 lets the OS pick a free port. The listener is then stopped so that the service
        // can bind that port.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
        listener.Stop();
        // Runs the entry point on a thread-pool task, so this method goes on to poll instead of
        // waiting for it.
        Task.Run(() => typeof(Program).Assembly.EntryPoint!.Invoke(null, [new[] { "--urls", url }]));
        using var client = new HttpClient();
        // Polls up to 100 times, 100 ms apart (about 10 s). Any HTTP response, even a 404, ends
        // the loop; connection failures come out of Wait as AggregateException.
        for (var i = 0; i < 100; i++)
            try { client.GetAsync(url).Wait(); break; }
            catch (AggregateException) { Thread.Sleep(100); }
        return url;
    }

    static MetaInfoProvider Provider(AvailableEndPoint endPoint) => new($"{Service}/{endPoint.Name}");

    [Fact]
    public async Task GivesPageCountOrErrorPerFile()
    {
        var builder = new PdfDocumentBuilder();
        builder.AddPage(PageSize.A4);
        builder.AddPage(PageSize.A4);
        var pdf = Path.GetTempFileName();
        File.WriteAllBytes(pdf, builder.Build());
        // The second path does not exist, so it gets an error entry in place of a page count.
        var infos = await Provider(AvailableEndPoint.Metadata).GetMetaInfo(pdf, pdf + ".missing");
        Assert.Equal(new MetaInfo(pdf, 2), infos![0]);
        Assert.Null(infos[1].FilePath);
        Assert.NotNull(infos[1].Error);
    }

    [Fact]
    public async Task NoFilesGivesNull() => Assert.Null(await Provider(AvailableEndPoint.Metadata).GetMetaInfo());

    [Fact]
    public Task MissingEndPointThrows() => Assert.ThrowsAsync<HttpRequestException>(() => Provider(AvailableEndPoint.IspPdf).GetMetaInfo("a.pdf"));
}
