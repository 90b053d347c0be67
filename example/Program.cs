/*
 * Queries the metadata endpoint under the base URL in args[0] for the file paths in args[1..],
 * then prints each file's page count or its error.
 */
using PACS.MediaProxy;

var url = $"{args[0].TrimEnd('/')}/{AvailableEndPoint.Metadata.Name}";
var infos = await new MetaInfoProvider(url).GetMetaInfo(args[1..]);
if (infos == null)
    Console.WriteLine("The service answered with an error");
foreach (var info in infos ?? [])
    Console.WriteLine(info.Error == null ? $"{info.FilePath}: {info.PageCount} pages" : $"{info.Error.Message}: {info.Error.Exception}");
