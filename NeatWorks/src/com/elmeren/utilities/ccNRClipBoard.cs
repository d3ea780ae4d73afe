/*
 * Holds the documents copied or cut from one kind of form, with one instance per form type reached
 * through ccObjectManager.getClipBoard. The expense report and digital document container
 * clipboards are kept exclusive: putting a document on one clears the other, and a pending cut is
 * mirrored onto the other. Each change of contents sends a paste-available or paste-unavailable
 * state to the form's ControlEnablingManager. Which state is sent depends on whether the item is a
 * row or a comment. The static clearClipBoardz methods work through the object manager rather than
 * through an instance.
 */
using System.Collections;
using com.elmeren.documents;
using com.elmeren.gui.menus;
using com.elmeren.state;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Summary description for ccNRClipBoard.
    /// </summary>
    internal class ccNRClipBoard
    {
        /// <summary>
        /// Stays at its default until setDocumentOperation is called; clearClipBoard resets it to
        /// NOTHING.
        /// </summary>
        enumDocumentOperation eDocumentOperation;
        private ClipboardItemType _clipboardItemType;
        readonly ArrayList oDocumentList = new ArrayList();
        private readonly enumObjectTypes eFormType;

        public ccNRClipBoard(enumObjectTypes eFormType)
        {
            this.eFormType = eFormType;
        }

        public void setDocument(object oDocument, ClipboardItemType clipboardItemType)
        {
            // This is stored first because every control update below, including those for the
            // other form, reads this value.
            _clipboardItemType = clipboardItemType;
            switch (eFormType)
            {
                case enumObjectTypes.ExpenseReport:
                    // The other clipboard is cleared before the new document is added, so the two
                    // do not both hold documents. From the expense report side, this happens only
                    // once the digital document manager screen has been opened.
                    if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
                        ccObjectManager.getClipBoard(enumObjectTypes.DigitalDocContainer).clearClipBoard();

                    break;
                case enumObjectTypes.DigitalDocContainer:
                    ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).clearClipBoard();
                    break;
            }

            // Documents build up: each call appends, and nothing here replaces earlier entries.
            oDocumentList.Add(oDocument);

            // The operation is whatever setDocumentOperation set before this call, so a caller
            // must mark CUT first for it to spread. The other clipboard was just reset to NOTHING,
            // so it is set back to CUT below.
            if (eDocumentOperation == enumDocumentOperation.CUT)
            {
                switch (eFormType)
                {
                    case enumObjectTypes.ExpenseReport:
                        ccObjectManager.getClipBoard(enumObjectTypes.DigitalDocContainer).setDocumentOperation(enumDocumentOperation.CUT);

                        if (ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
                        {
                            EnableOrDisableControlsBasedOnNewState(enumObjectTypes.DigitalDocContainer, true);
                        }
                       
                        break;
                    case enumObjectTypes.DigitalDocContainer:
                        ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).setDocumentOperation(enumDocumentOperation.CUT);
                        // The expense report controls are updated using this clipboard's item
                        // type, not that of the other clipboard.
                        EnableOrDisableControlsBasedOnNewState(enumObjectTypes.ExpenseReport, true);
                        break;
                }
            }
            EnableOrDisableControlsBasedOnNewState(eFormType, true);
        }

        private void EnableOrDisableControlsBasedOnNewState(enumObjectTypes objectType, bool isAvailable)
        {

            ControlEnablingManager retrievedContext = ccObjectManager.GetControlEnablingManager(objectType);

            // A form with no enabling manager is skipped. An item type other than Row or Comment
            // throws InvalidOperationException, even when the update would disable controls.
            if (retrievedContext != null)
            {
                switch (_clipboardItemType)
                {
                    case ClipboardItemType.Row:
                        if (isAvailable)
                            retrievedContext.UpdateToNewState(AppState.PasteRowAvailable);
                        else
                            retrievedContext.UpdateToNewState(AppState.No_PasteRowAvailable);
                        break;

                    case ClipboardItemType.Comment:
                        if (isAvailable)
                            retrievedContext.UpdateToNewState(AppState.PasteCommentAvailable);
                        else
                            retrievedContext.UpdateToNewState(AppState.No_PasteCommentAvailable);
                        break;

                    default:
                        throw new System.InvalidOperationException("Unhandled ClipboardItemType ");
                }
            }
        }

        public void removeDocuments(ArrayList oListOfIDsToRemove)
        {
            
            // Clone the original list so we can remove items from the original
            ArrayList clone = (ArrayList)this.oDocumentList.Clone();

            // For each of the objects in the original list, check if the ID matches
            // the list of ID's that are being removed
            for (int i = 0; i < clone.Count; i++)
            {
                // Entries that are not acDocument always stay, and list entries that are not ccID
                // are compared as null.
                acDocument document = clone[i] as acDocument;

                if (document != null)
                {
                    for (int j = 0; j < oListOfIDsToRemove.Count; j++)
                    {
                        ccID referenceID = oListOfIDsToRemove[j] as ccID;

                        if (document.ID.Equals(referenceID))
                        {
                            this.oDocumentList.Remove(document);
                        }
                    }
                }
            }

            // If the list is empty, then clear the clipboard
            if (this.oDocumentList.Count == 0)
            {
                // An emptied clipboard goes through clearClipBoard, so the paste controls are
                // disabled and the operation returns to NOTHING.
                this.clearClipBoard();
            }
        }

        public object getDocument(int iPosition)
        {
            object oTempValue = null;

            // Positions past the end give null: with two documents, position 2 tests 3 <= 2, which
            // is false. A negative position is not caught here, and ArrayList throws.
            if ((iPosition + 1) <= this.oDocumentList.Count)
            {
                oTempValue = this.oDocumentList[iPosition];
            }
            return oTempValue;
        }

        public ArrayList getAllDocuments()
        {
            // Returns the live list, so changes made by the caller change the clipboard itself.
            return this.oDocumentList;
        }

        #region Clipboard Methods

        public void clearClipBoard()
        {
            // Controls are disabled only for the expense report, or for the container when it
            // holds rows and the manager screen has been opened. The list and the operation are
            // reset in every case.
            if (this.eFormType == enumObjectTypes.ExpenseReport || (this.eFormType == enumObjectTypes.DigitalDocContainer && this._clipboardItemType == ClipboardItemType.Row && com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen)))
            {
                this.EnableOrDisableControlsBasedOnNewState(this.eFormType, isAvailable: false);
            }
            this.oDocumentList.Clear();
            this.eDocumentOperation = enumDocumentOperation.NOTHING;
        }

        public static void clearClipBoardz( enumObjectTypes eFormType)
        {



            if (eFormType == enumObjectTypes.ExpenseReport)
            {
                // Clears the instance that the object manager holds for this form type. The other
                // clipboard is then cleared only if it is already empty, which just resets its
                // operation and controls.
                com.elmeren.state.ccObjectManager.getClipBoard(eFormType).clearClipBoard();

                if (com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
                    if (com.elmeren.state.ccObjectManager.getClipBoard(enumObjectTypes.DigitalDocContainer).getAllDocuments().Count == 0)
                    {
                        com.elmeren.state.ccObjectManager.getClipBoard(enumObjectTypes.DigitalDocContainer).clearClipBoard();
                    }
            }

            else if (eFormType == enumObjectTypes.DigitalDocContainer)
            {
                // The container side does nothing until the manager screen has been opened.
                if (com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened(enumObjectTypes.DigitalDocManagerScreen))
                {
                    com.elmeren.state.ccObjectManager.getClipBoard(eFormType).clearClipBoard();

                    if (com.elmeren.state.ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).getAllDocuments().Count == 0)
                    {

                        com.elmeren.state.ccObjectManager.getClipBoard(enumObjectTypes.ExpenseReport).clearClipBoard();
                    }
                }
            }
        }

        public static void clearClipBoardz()
        {

            // Clears both sides in turn, and each call also resets the other side when that side
            // is empty.
            ccNRClipBoard.clearClipBoardz(enumObjectTypes.ExpenseReport);
            ccNRClipBoard.clearClipBoardz(enumObjectTypes.DigitalDocContainer);


        }

        public void setDocumentOperation(enumDocumentOperation eOperation)
        {
            this.eDocumentOperation = eOperation;
        }

        public enumDocumentOperation getDocumentOperation()
        {
            return this.eDocumentOperation;
        }
        #endregion Clipboard Methods
    }
}
