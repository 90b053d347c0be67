/*
 * Sends file paths as JSON to a configured URL and parses the reply into per-file metadata, using
 * one HttpClient shared by every instance.
 */
using Newtonsoft.Json;

namespace PACS.MediaProxy;

public class MetaInfoProvider
{
    private static readonly HttpClient TheHttpClient = new HttpClient();

    public MetaInfoProvider(string url)
    {
        Url = url;
    }

    public string Url { get; }

    /// <summary>
    /// Yields null for a JSON null reply or when MetaInfos is absent, as in an error-only response.
    /// </summary>
    public async Task<MetaInfo[]?> GetMetaInfo(params string[] files) => (await ExecPost<MetaRequest, MetaResponse>(Url, new MetaRequest(files)))?.MetaInfos;

    private static async Task<TResp?> ExecPost<TReq, TResp>(string url, TReq metaRequest)
    {
        var reqJson = JsonConvert.SerializeObject(metaRequest);
        var response = await TheHttpClient.PostAsync(url, new StringContent(reqJson));

        // A non-success status throws here, so error bodies go unread.
        response.EnsureSuccessStatusCode();

        var respJson = await response.Content.ReadAsStringAsync();
        return JsonConvert.DeserializeObject<TResp>(respJson);
    }
}
