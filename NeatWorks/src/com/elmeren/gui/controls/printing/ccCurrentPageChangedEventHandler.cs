/*
 * Page change signature that passes a sender and AwGraphicsEventArgs.
 */
namespace com.elmeren.gui.controls.printing
{
    internal delegate void ccCurrentPageChangedEventHandler( object sender, AwGraphicsEventArgs e );
}
