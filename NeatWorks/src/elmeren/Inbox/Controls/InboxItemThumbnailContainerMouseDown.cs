/*
 * Reports a thumbnail mouse-down with container and image Guids, document type and button; the
 * mouse-up delegate has the same parameter list.
 */
using System;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Controls
{
    internal delegate void dgtInboxItemThumbnailMouseDown(Guid containerID,
                                                        Guid imageID,
                                                        WorkflowDocumentType docType,
                                                        MouseButtons button);

}
