/*
 * Exposes an image viewer's context menu rules, current document, image position within it, and
 * full screen object type.
 */
using com.elmeren.documents;
using com.elmeren.gui.menus;
using com.elmeren.utilities;

namespace com.elmeren.gui.controls
{
    internal interface IImageViewer
    {
        ControlEnablingRules GetContextMenuEnablingRules();
        IDocumentWithImage CurrentDocument { get; }
        int CurrentDocumentImagePosition { get; }
        enumObjectTypes FullScreenType { get; }
    }
}
