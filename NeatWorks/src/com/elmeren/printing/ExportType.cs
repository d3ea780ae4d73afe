/*
 * Output targets numbered 0 to 4, followed by 10 and 12.
 */
namespace com.elmeren.printing
{
    public enum ExportType
    {
        Print,
        PrintPrev,
        PDFReport,
        HTMLReport,
        RTFReport,
        CSVExport = 10,
        PrintImages = 12
    }
}
