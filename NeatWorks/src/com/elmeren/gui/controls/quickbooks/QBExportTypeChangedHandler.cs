/*
 * Reports an export type change with a bool named bIsValidExport.
 */
namespace com.elmeren.gui.controls.quickbooks
{
    internal delegate void QBExportTypeChangedHandler( object sender, bool bIsValidExport );
}
