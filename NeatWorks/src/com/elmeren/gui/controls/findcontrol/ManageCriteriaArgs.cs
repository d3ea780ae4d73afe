/*
 * Event data that pairs a LinkLabel with one of three requested actions, Edit, Clear or ClearAll.
 * Both values are fixed at construction and exposed read-only.
 */
using System;
using System.Windows.Forms;

namespace com.elmeren.gui.controls.findcontrol
{
    internal class ManageCriteriaArgs : System.EventArgs
    {
        /// <summary>
        /// Tells the handler which operation to perform on the criterion tied to the link.
        /// </summary>
        public enum enumActions
        {
            Edit,
            Clear,
            ClearAll
        }

        private readonly enumActions oAction;
        private readonly System.Windows.Forms.LinkLabel oLink;

        public ManageCriteriaArgs(System.Windows.Forms.LinkLabel oLink, enumActions oAction)
        {
            this.oLink = oLink;
            this.oAction = oAction;
        }
        public System.Windows.Forms.LinkLabel Link
        {
            get { return this.oLink; }
        }
        public enumActions Action
        {
            get { return this.oAction; }
        }
    }
}
