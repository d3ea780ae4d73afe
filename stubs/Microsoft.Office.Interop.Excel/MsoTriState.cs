// Stand-in for Microsoft.Office.Core (the Office type library): the tri-state flag Excel's
// Shapes.AddPicture takes, with Office's own values.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }
}
