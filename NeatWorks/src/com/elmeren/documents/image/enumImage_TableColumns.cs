/*
 * Members number from 0, ImageId through OcrText at 7, so LAST_ELEMENT is 8, the count before it.
 * Adding a member ahead of it shifts later values.
 */
using MiraTro.QuickScanBroker;
using com.elmeren.utilities;

using System.Drawing.Imaging;
using com.elmeren.datamodel;
using com.elmeren.gui.utilities;
using com.elmeren.documents;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.documents.image;
using com.elmeren.utilities.interfaces;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.documents.image
{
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
