/*
 * Reports a thumbnail mouse-up; it has the same parameters as the mouse-down delegate but is a
 * separate, non-interchangeable delegate type.
 */
using System;
using System.Windows.Forms;
using PeltaBex.SynoNix.SDK.Interop;

namespace ElmeRen.Inbox.Controls
{
    internal delegate void dgtInboxItemThumbnailMouseUp(Guid containerID,
                                                        Guid imageID,
                                                        WorkflowDocumentType docType,
                                                        MouseButtons button);
}
