using System;
using System.Windows.Forms;
using MiraTro.Components.Shell;
using com.elmeren.utilities;
using com.elmeren.sapphire.data;
using com.elmeren.gui.controls.printing;
using MiraTro.Components.Scanning;
using PeltaBex.SynoNix.Components.Bridge;
using com.elmeren.gui.utilities;
using com.elmeren.assemblyutils.reflection;
using com.elmeren.datamodel;
using com.elmeren.documents;
using com.elmeren.mail;
using com.elmeren.database.factories;
using com.elmeren.database.mapping;
using com.elmeren.sapphire.errorhandling;
using com.elmeren.documents.lineitem;
using com.elmeren.containers;
using com.elmeren.sapphire.configuration;
using PDFLibraryInterfaces;
using com.elmeren.mail.smtp;
using PDFLibraryInterfaces.Exceptions;
using PDFLibraryInterfaces.Exceptions.EncodingExceptions.EncryptionExceptions.RC4EncryptionExceptions;
using MiraTro.Components.ErrorReporter;
using ActiveReports;
using com.elmeren.documents.image;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.controls.printing
{
    /// <summary>
    /// Summary description for ccPrintExportButtonClickEventHandler.
    /// </summary>
    internal delegate void ccPrintExportButtonClickEventHandler( object sender, EventArgs e );
}
