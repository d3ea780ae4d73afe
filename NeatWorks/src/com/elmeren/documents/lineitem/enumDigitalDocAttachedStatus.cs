/*
 * Same shape as enumElRecAttachedStatus, with AttachedDocIcon in place of AttachedERIcon at value
 * 3.
 */
namespace com.elmeren.documents.lineitem
{
    public enum enumDigitalDocAttachedStatus
    {
        AttachedNothingIcon,
        AttachedImageIcon,
        AttachedBothIcon,
        AttachedDocIcon,
        NoStatus
    }
}
