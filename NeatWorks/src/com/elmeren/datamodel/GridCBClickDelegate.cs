/*
 * Event-style signature that passes a sender and a CBEventArgs.
 */
namespace com.elmeren.datamodel
{
    internal delegate void GridCBClickDelegate(object Sender, CBEventArgs oEvent);
}
