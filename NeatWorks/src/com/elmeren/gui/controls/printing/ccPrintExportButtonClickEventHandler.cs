using System;
using System.Windows.Forms;
using com.elmeren.utilities;
using com.elmeren.gui.controls.printing;
using MiraTro.Components.Scanning;
using com.elmeren.gui.utilities;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.database.factories;
using com.elmeren.documents.lineitem;
using com.elmeren.containers;
using com.elmeren.documents.image;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.controls.printing
{
    /// <summary>
    /// Summary description for ccPrintExportButtonClickEventHandler.
    /// </summary>
    internal delegate void ccPrintExportButtonClickEventHandler( object sender, EventArgs e );
}
