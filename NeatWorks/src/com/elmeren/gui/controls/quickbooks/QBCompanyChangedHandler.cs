/*
 * Reports a company change through QBCompanyChangedEventArgs, alongside the sender.
 */
namespace com.elmeren.gui.controls.quickbooks
{
    internal delegate void QBCompanyChangedHandler( object sender, QBCompanyChangedEventArgs args );
}
