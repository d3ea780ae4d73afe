/*
 * Contracts for a modal activation dialog exposing the entered user, email and serial number, and
 * a disposable activation results display.
 */
using System;
using System.Windows.Forms;

namespace com.elmeren.gui.forms
{
    public interface inActivationDialog : IDisposable
    {
        string User { get; }
        string Email { get; }
        string SerialNumber { get; }
        DialogResult ShowDialog(IWin32Window Owner);
    }

    public interface inActivationResults : IDisposable
    {
        void Show(ActivationResultsType resultsType);
    }
}
