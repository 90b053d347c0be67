/*
 * Records for the metadata exchange: a request lists file paths, and a response carries per-file
 * page counts, with errors possible on the whole response or on each file.
 */
namespace PACS.MediaProxy;

public record MetaRequest(string[] Files);

public record MetaResponse(MetaInfo[]? MetaInfos, MetaError? Error = null)
{
    /// <summary>
    /// Error-only form leaves MetaInfos null.
    /// </summary>
    public MetaResponse(MetaError Error) : this(null, Error)
    {
    }

    private MetaResponse() : this(null, null)
    {
    }
}

public record MetaInfo(string? FilePath, int PageCount, MetaError? Error = null)
{
    /// <summary>
    /// Error-only form leaves FilePath null and PageCount zero.
    /// </summary>
    public MetaInfo(MetaError Error) : this(null, 0, Error)
    {
    }

    private MetaInfo() : this(null, 0, null)
    {
    }
}

public record MetaError(string Message, string? Exception, string? InnerException);
