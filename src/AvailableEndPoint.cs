/*
 * Defines a fixed set of shared endpoint values, each holding one snake_case name; the public
 * constructor can still build more.
 */
namespace PACS.MediaProxy;

public class AvailableEndPoint
{
    public AvailableEndPoint(string Name)
    {
        this.Name = Name;
    }

    /// <summary>
    /// Equality is by reference, so a new instance with the same name does not equal the matching
    /// static field.
    /// </summary>
    public readonly string Name;
    public static readonly AvailableEndPoint PacsImage = new("pacs_image");
    public static readonly AvailableEndPoint PacsOriginalFile = new("pacs_original_file");
    public static readonly AvailableEndPoint PacsPdfFile = new("pacs_pdf_file");
    public static readonly AvailableEndPoint Metadata = new("metadata");
    public static readonly AvailableEndPoint UploadIspPdf = new("upload_isp_pdf");
    public static readonly AvailableEndPoint IspPdf = new("isp_pdf");
}
