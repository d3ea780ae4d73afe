/*
 * Reports a busy state change as a bool, alongside the sender.
 */
namespace com.elmeren.gui.controls.quickbooks
{
    internal delegate void BusyStateChangedHandler( object sender, bool bBusy );
}
