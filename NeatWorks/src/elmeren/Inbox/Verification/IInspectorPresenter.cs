/*
 * Presenter for the inspector: shows an item over a parent form, raises ItemDeleted, takes
 * caller-set next and previous item delegates, refreshes those buttons' enabled state, and is
 * disposable.
 */
using System;
using System.Windows.Forms;
using ElmeRen.Inbox.Data;
using ElmeRen.Inbox.Forms;
using MiraTro.QuickScanBroker;
using com.elmeren.containers;

namespace ElmeRen.Inbox.Verification
{
    internal interface IInspectorPresenter : IDisposable
    {        
        event InboxForm.ItemDeletedDelegate ItemDeleted;
            
        void DisplayInspector(IInboxItem item, Form parentForm);

        InspectorPresenter.GetItemInBinDelegate NextItemDelegate { get; set; }
        InspectorPresenter.GetItemInBinDelegate PreviousItemDelegate { get; set; }
        void RefreshPreviousNextButtonsEnabledState();
    }
}
