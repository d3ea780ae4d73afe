// Stand-in for Microsoft.Office.Interop.Excel, the Excel host program: the xl* constants the
// callers pass, with Excel's own values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlInsertShiftDirection
    {
        xlShiftDown = -4121
    }

    public enum XlCutCopyMode
    {
        xlCopy = 1,
        xlCut = 2
    }

    public enum XlHAlign
    {
        xlHAlignGeneral = 1
    }

    public enum XlVAlign
    {
        xlVAlignTop = -4160
    }
}
