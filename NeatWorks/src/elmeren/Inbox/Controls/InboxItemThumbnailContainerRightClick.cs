/*
 * Reports a thumbnail right-click with sender, x and y coordinates, and container and image Guids,
 * but no document type or button.
 */
using System;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Controls
{
    internal delegate void dgtInboxItemThumbnailRightClicked( object sender,
                                                              int iX,
                                                              int iY,
                                                              Guid containerID,
                                                              Guid imageID );
}
