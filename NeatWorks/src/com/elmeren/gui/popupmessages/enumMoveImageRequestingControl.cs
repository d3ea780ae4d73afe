/*
 * Which control, the inbox or the organizer viewer, requested the image move.
 */
namespace com.elmeren.gui.popupmessages
{
    public enum enumMoveImageRequestingControl
    {
        Inbox,
        OrganizerImageViewer
    }
}
