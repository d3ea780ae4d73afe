/*
 * A menu item that carries the application state under which it should be enabled, which
 * ccContextMenu reads to register enabling rules.
 */
using System.Windows.Forms;

namespace com.elmeren.gui.menus
{
    class ccMenuItem : MenuItem
    {
        /// <summary>
        /// Set once at construction; separators from GetSeparatorItem use AppState.None.
        /// </summary>
        private readonly AppState _enableOnState;
        public const string sSEPARATOR_TEXT = "-";

        public ccMenuItem(string sCaption, int iIndex, System.EventHandler oEventHandler, AppState enableOnState, ccMenuItem[] aoSubMenuItems = null)
            : this(string.Empty, sCaption, iIndex, oEventHandler, enableOnState, aoSubMenuItems)
        {
        }

        public ccMenuItem(string columnName, string sCaption, int iIndex, System.EventHandler oEventHandler, AppState enableOnState, ccMenuItem[] aoSubMenuItems = null)
            : base(sCaption, aoSubMenuItems)
        {
            this.Checked = false;
            this.Index = iIndex;
            this.Name = columnName;
            // A null handler leaves the item without a Click subscriber, as separators are built.
            if (oEventHandler != null) { this.Click += oEventHandler; }
            _enableOnState = enableOnState;
        } //ccMenuItem

        public AppState EnableOnState
        {
            get { return _enableOnState; }
        }

        public static ccMenuItem GetSeparatorItem(int iIndex)
        {
            // WinForms draws the "-" caption as a separator bar, and ccContextMenu skips items
            // with this text when it collects items and registers rules.
            return new ccMenuItem(sSEPARATOR_TEXT, iIndex, null, AppState.None, null);
        }
    }
}
