/*
 * Five icon states with values 0 to 4; a default value reads as AttachedNothingIcon.
 */
namespace com.elmeren.documents
{
    public enum enumElRecAttachedStatus
    {
        AttachedNothingIcon,
        AttachedImageIcon,
        AttachedBothIcon,
        AttachedERIcon,
        NoStatus
    }
}
