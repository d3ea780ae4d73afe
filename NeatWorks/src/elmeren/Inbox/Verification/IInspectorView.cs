/*
 * Inspector window holding the current item and selected folder, with previous and next button
 * enabling, show, close and disposal.
 */
using System;
using System.Windows.Forms;
using com.elmeren.containers;
using ElmeRen.Inbox.Data;

namespace ElmeRen.Inbox.Verification
{
    internal delegate void InboxItemDelegate(IInboxItem item);

    internal delegate void SimpleClickDelegate();

    internal interface IInspectorView: IDisposable
    {
        IInboxItem CurrentItem { get; set; }

        event SimpleClickDelegate FileClicked;
        /// <summary>
        /// InspectorClosed is the only event that passes an item; the four click events carry no
        /// data.
        /// </summary>
        event InboxItemDelegate InspectorClosed;
        event SimpleClickDelegate DeleteClicked;
        event SimpleClickDelegate PreviousClicked;
        event SimpleClickDelegate NextClicked;

        void DisplayInspector(Form parentForm);

        FolderInfo SelectedFolder { get; set; }
        bool PreviousButtonEnabled { get; set; }
        bool NextButtonEnabled { get; set; }
        void Close();
    }
}
