/*
 * A single call that asks the host screen to delete the visible image.
 */
namespace com.elmeren.gui.controls
{
    internal interface IImageViewerHostScreen
    {
        void DeleteVisibleImage();
    }
}
