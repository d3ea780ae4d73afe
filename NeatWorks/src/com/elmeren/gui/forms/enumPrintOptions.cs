/*
 * Print content choices (image, grid, both or neither) and image sizing choices.
 */
namespace com.elmeren.gui.forms
{
    public enum enumPrintOptions
    {
        ImageWithGrid,
        GridOnly,
        ImageOnly,
        NoImageNoGrid
    }

    public enum enumPrintSizeOptions
    {
        ScaleToFit,
        CropToFit
    }
}
