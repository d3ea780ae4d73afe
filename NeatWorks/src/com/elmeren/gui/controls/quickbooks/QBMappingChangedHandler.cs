/*
 * Reports a mapping change with the int iRemainingUnmappedCount, alongside the sender.
 */
namespace com.elmeren.gui.controls.quickbooks
{
    internal delegate void QBMappingChangedHandler( object sender, int iRemainingUnmappedCount );
}
