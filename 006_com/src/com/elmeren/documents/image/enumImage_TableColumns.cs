using MiraTro.QuickScanBroker;
using com.elmeren.utilities;

using com.elmeren.sapphire.data;
using com.elmeren.sapphire.configuration;
using System.Drawing.Imaging;
using com.elmeren.datamodel;
using com.elmeren.gui.utilities;
using com.elmeren.documents;
using com.elmeren.diagnostics;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.database.mapping;
using com.elmeren.documents.image;
using com.elmeren.components.utilities;
using com.elmeren.components;
using com.elmeren.retail.wrapper ;
using com.elmeren.utilities.interfaces;
using com.elmeren.utilities.enumerations;
using MiraTro.Components.ErrorReporter;
using MiraTro.Components.Shell;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.documents.image
{
    /// <summary>
    /// Column order of the image table; ImageBytes is 6, OcrText is 7 and LAST_ELEMENT is 8, the
    /// column count.
    /// </summary>
    public enum enumImage_TableColumns
    {
        ImageId
        , ImagePosition
        , DateCreated
        , DateModified
        , DocId
        , DatabaseName
        , ImageBytes
        , OcrText
        , LAST_ELEMENT
    }
}
