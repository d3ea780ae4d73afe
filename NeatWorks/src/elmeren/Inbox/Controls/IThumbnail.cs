/*
 * Pairs an inbox item Guid and an image Guid with their Image.
 */
using System;
using System.Drawing;


namespace ElmeRen.Inbox.Controls
{
    internal interface IThumbnail
    {
        Guid InboxItemID { get; set; }
        Guid ImageID { get; set; }
        Image Image { get; set; }
    }
}
