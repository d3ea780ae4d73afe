/*
 * Holds the three field descriptions for one folder kind, taken from the fields chosen in the user
 * session, or from name, type and label when none are chosen. The static catalogue _folderInfoData
 * holds the detail of every FolderInfoField and is built once, before any instance; each lookup
 * that finds no match falls back to its None entry. One receipt formatter and one document
 * formatter are built lazily and cached in static fields, and GetDelegate hands out the getter for
 * a kind. ReloadCurrentFormatters clears both caches, so the next call reads the session again.
 */
using System.Collections.Generic;
using com.elmeren.state;
using com.elmeren.utilities;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.containers
{
    /// <summary>
    /// The three fields a folder of one kind is shown and created with. Which fields those are is
    /// the user's choice (user session, personalize screen); without a choice a folder is shown by
    /// its name, type and label. The current formatters are rebuilt by ReloadCurrentFormatters
    /// after the user session is saved.
    /// </summary>
    internal class FolderInfoFormatter : IFolderInfoFormatter
    {
        /// <summary>
        /// A delegate is invoked on each use, so a caller that keeps one gets the rebuilt formatter
        /// after ReloadCurrentFormatters; a kept instance would go on holding the old fields.
        /// </summary>
        public delegate FolderInfoFormatter GetCurrentFormatterDelegate();

        /// <summary>
        /// Initialised with the class, before any instance exists, because the constructor reads it
        /// through GetField; it must hold a None entry, since GetField falls back to it.
        /// </summary>
        private static readonly FolderSelectionOptions _folderInfoData = CreateFolderInfoData();
        private static FolderInfoFormatter _currentReceiptFormatter;
        private static FolderInfoFormatter _currentDocumentFormatter;

        /// <summary>
        /// ExpenseReport for the receipt formatter and DigitalDocContainer for the document
        /// formatter.
        /// </summary>
        private readonly enumObjectTypes _folderType;
        private readonly FolderInfoFieldDetail _field1;
        private readonly FolderInfoFieldDetail _field2;
        private readonly FolderInfoFieldDetail _field3;

        private FolderInfoFormatter(enumObjectTypes folderType, IList<FolderInfoField> fields)
        {
            _folderType = folderType;
            // Positions missing from the list become None; with two chosen fields, Field3 is the
            // "(None)" entry. Entries past the third are ignored.
            _field1 = GetField(fields, 0);
            _field2 = GetField(fields, 1);
            _field3 = GetField(fields, 2);
        }

        private static FolderInfoFieldDetail GetField(IList<FolderInfoField> fields, int index)
        {
            FolderInfoFieldDetail detail;
            // An index past the list, or a field the catalogue lacks, gives None; for fields
            // [ReceiptFolderName] and index 1, the result is the "(None)" detail.
            if (index < fields.Count && _folderInfoData.TryGetValue(fields[index], out detail))
            {
                return detail;
            }
            return _folderInfoData[FolderInfoField.None];
        }

        #region IFolderInfoFormatter

        public enumObjectTypes FolderType
        {
            get { return _folderType; }
        }

        public FolderInfoFieldDetail Field1
        {
            get { return _field1; }
        }

        public FolderInfoFieldDetail Field2
        {
            get { return _field2; }
        }

        public FolderInfoFieldDetail Field3
        {
            get { return _field3; }
        }

        #endregion

        #region Static

        /// <summary>
        /// Every field a folder can be described by.
        /// </summary>
        public static FolderSelectionOptions FolderInfoData
        {
            get { return _folderInfoData; }
        }

        /// <summary>
        /// The formatter for folders of this document kind: documents have document folders, all
        /// other kinds receipt folders.
        /// </summary>
        public static GetCurrentFormatterDelegate GetDelegate(WorkflowDocumentType documentType)
        {
            // Every kind other than Document, Unknown included, gets the receipt formatter.
            if (documentType == WorkflowDocumentType.Document)
            {
                return GetCurrentDocumentSettings;
            }
            return GetCurrentReceiptSettings;
        }

        public static FolderInfoFormatter GetCurrentReceiptSettings()
        {
            // Built on first use from the session's choice at that moment, then reused until
            // ReloadCurrentFormatters clears it.
            if (_currentReceiptFormatter == null)
            {
                // With no choice saved, the result is Name, Type and Label of receipt folders.
                _currentReceiptFormatter = new FolderInfoFormatter(enumObjectTypes.ExpenseReport,
                    ChosenFields(ccObjectManager.getUserSession().ReceiptFolderFields,
                                 FolderInfoField.ReceiptFolderName, FolderInfoField.ReceiptFolderType, FolderInfoField.ReceiptFolderLabel));
            }
            return _currentReceiptFormatter;
        }

        public static FolderInfoFormatter GetCurrentDocumentSettings()
        {
            if (_currentDocumentFormatter == null)
            {
                _currentDocumentFormatter = new FolderInfoFormatter(enumObjectTypes.DigitalDocContainer,
                    ChosenFields(ccObjectManager.getUserSession().DocumentFolderFields,
                                 FolderInfoField.DocumentFolderName, FolderInfoField.DocumentFolderType, FolderInfoField.DocumentFolderLabel));
            }
            return _currentDocumentFormatter;
        }

        /// <summary>
        /// The next request builds the formatters from the user's current choice.
        /// </summary>
        public static void ReloadCurrentFormatters()
        {
            // Both are cleared, because the saved session may have changed either choice.
            _currentReceiptFormatter = null;
            _currentDocumentFormatter = null;
        }

        private static IList<FolderInfoField> ChosenFields(IList<FolderInfoField> chosen, params FolderInfoField[] defaults)
        {
            // A null or empty choice gives the defaults; any other list is used as it stands.
            return (chosen == null || chosen.Count == 0) ? defaults : chosen;
        }

        /// <summary>
        /// Each entry holds the field, its document kind, its caption, an object type (NOTHING for
        /// plain fields) and a flag that is true only for the two Name fields.
        /// </summary>
        private static FolderSelectionOptions CreateFolderInfoData()
        {
            WorkflowDocumentType receipt = WorkflowDocumentType.Receipt;
            WorkflowDocumentType document = WorkflowDocumentType.Document;
            enumObjectTypes none = enumObjectTypes.NOTHING;

            FolderSelectionOptions options = new FolderSelectionOptions();
            // The fallback entry; it has kind Unknown, so it belongs to neither folder kind.
            options.Add(new FolderInfoFieldDetail(FolderInfoField.None, WorkflowDocumentType.Unknown, "(None)", none, false));

            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderName, receipt, "Name", none, true));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderType, receipt, "Type", enumObjectTypes.CabinetNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderLabel, receipt, "Label", enumObjectTypes.DrawerNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderPeriodStart, receipt, "Period Start", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderPeriodEnd, receipt, "Period End", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderPurpose, receipt, "Purpose", enumObjectTypes.PurposeNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderClient, receipt, "Client", enumObjectTypes.ClientNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderDateCreated, receipt, "Date Created", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderDateSubmitted, receipt, "Date Submitted", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderLastModified, receipt, "Last Modified", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderLocation, receipt, "Location", enumObjectTypes.LocationNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.ReceiptFolderProject, receipt, "Project", enumObjectTypes.ProjectNameId, false));

            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderName, document, "Name", none, true));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderType, document, "Type", enumObjectTypes.CabinetNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderLabel, document, "Label", enumObjectTypes.DrawerNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderPeriodStart, document, "Period Start", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderPeriodEnd, document, "Period End", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderPurpose, document, "Purpose", enumObjectTypes.PurposeNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderClient, document, "Client", enumObjectTypes.ClientNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderDateCreated, document, "Date Created", none, false));
            // Documents caption this field "Date Sent", where receipts say "Date Submitted".
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderDateSubmitted, document, "Date Sent", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderLastModified, document, "Last Modified", none, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderLocation, document, "Location", enumObjectTypes.LocationNameId, false));
            options.Add(new FolderInfoFieldDetail(FolderInfoField.DocumentFolderProject, document, "Project", enumObjectTypes.ProjectNameId, false));
            return options;
        }

        #endregion
    }
}
