/*
 * Builds a WinForms context menu in one of two ways: from ready ccMenuItem objects, or from
 * parallel arrays of captions, names, click handlers, separator flags and states. Either way it
 * keeps aoMenuItems, the non-separator items in order, which setEnabled and getMenuItem index by
 * position. Each item is registered with its AppState in a ControlEnablingRules object, which the
 * ControlEnablingRules property exposes to callers. Each path attaches the popup handler last.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace com.elmeren.gui.menus
{
    class ccContextMenu : ContextMenu
    {
        /// <summary>
        /// Holds only the non-separator items, so a position here can differ from the same item's
        /// position in MenuItems.
        /// </summary>
        MenuItem[] aoMenuItems = null;
        private readonly ControlEnablingRules _controlEnablingRules = new ControlEnablingRules();

        public ccContextMenu(List<ccMenuItem> lstAllMenuItems, System.EventHandler oPopupEventHandler)
        {
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            List<MenuItem> lstMenuItems = new List<MenuItem>();
            foreach (ccMenuItem oMI in lstAllMenuItems)
            {
                if (oMI.Text != ccMenuItem.sSEPARATOR_TEXT)
                {
                    lstMenuItems.Add(oMI);
                    // Top-level items and their direct sub-items get rules; deeper levels do not.
                    _controlEnablingRules.Enable(oMI).When(oMI.EnableOnState);
                    if (oMI.MenuItems.Count > 0)
                    {
                        // Each sub-item is treated as a ccMenuItem, so submenus must be built from
                        // that type.
                        foreach (ccMenuItem oInnerMI in oMI.MenuItems)
                        {
                            if (oInnerMI.Text != ccMenuItem.sSEPARATOR_TEXT)
                                _controlEnablingRules.Enable(oInnerMI).When(oInnerMI.EnableOnState);
                        }
                    }
                }
            }
            this.aoMenuItems = lstMenuItems.ToArray();
            // The full list, separators included, goes into the visible menu.
            MenuItems.AddRange(lstAllMenuItems.ToArray());

            this.Popup += oPopupEventHandler;
        }

        /// <summary>
        /// Same as the next constructor, without item names.
        /// </summary>
        public ccContextMenu(string[] asMenuNames, bool[] abSeparators, System.EventHandler[] aoClickEventHandler, System.EventHandler oPopupEventHandler, AppState[] aeContextMenuItemsState)
            : this(null, asMenuNames, abSeparators, aoClickEventHandler, oPopupEventHandler, aeContextMenuItemsState)
        {
        }

        public ccContextMenu(string[] menuItemNames, string[] asMenuNames, bool[] abSeparators, System.EventHandler[] aoClickEventHandler, System.EventHandler oPopupEventHandler, AppState[] aeContextMenuItemsState)
        {
            Setup(menuItemNames, asMenuNames, abSeparators, aoClickEventHandler, oPopupEventHandler, aeContextMenuItemsState);
        }

        #region methods
        public void setEnabled(bool[] abEnabled)
        {
            // A null or too short array leaves all items unchanged, and extra entries are ignored;
            // with items A and B and a separator between them, {true, false} enables A and
            // disables B.
            if (abEnabled == null || abEnabled.Length < aoMenuItems.Length)
            {
                return;
            }

            // Go through each menu item and set if it's enabled or not.
            int iMenuItems = aoMenuItems.Length;
            for (int i = 0; i < iMenuItems; i++)
            {
                aoMenuItems[i].Enabled = abEnabled[i];
            }
        } //setEnabled

        public MenuItem getMenuItem(int iPosition)
        {
            // Positions count only aoMenuItems, not separators, and a position out of range throws
            // IndexOutOfRangeException.
            return aoMenuItems[iPosition];
        } //getMenuItem
        #endregion
        public ControlEnablingRules ControlEnablingRules
        {
            get { return _controlEnablingRules; }
        }

        #region private methods
        private void Setup(string[] menuItemNames, string[] menuItemDescriptions, bool[] abSeparators, System.EventHandler[] aoClickEventHandler, System.EventHandler oPopupEventHandler, AppState[] aeContextMenuItemsState)
        {
            this.RightToLeft = RightToLeft.No;
            // We will always have the same number of menu items and
            // function event handlers.
            int iNames = menuItemDescriptions.Length;
            // The descriptions set the item count, so names, click handlers and states, when
            // given, need at least as many entries.
            this.aoMenuItems = new MenuItem[iNames];
            for (int i = 0; i < iNames; i++)
            {
                this.aoMenuItems[i] = new MenuItem();
                this.aoMenuItems[i].Checked = false;
                this.aoMenuItems[i].Index = 0;
                this.aoMenuItems[i].Text = menuItemDescriptions[i];
                this.aoMenuItems[i].Click += aoClickEventHandler[i];
                if (menuItemNames != null)
                    this.aoMenuItems[i].Name = menuItemNames[i];
                if (aeContextMenuItemsState != null)
                {
                    // States are optional, and without them no enabling rules are added.
                    _controlEnablingRules.Enable(this.aoMenuItems[i]).When(aeContextMenuItemsState[i]);
                }
            } //for

            MenuItem[] amiFinal = setupSeparators(abSeparators);

            this.MenuItems.AddRange(amiFinal);

            this.Popup += oPopupEventHandler;
        }

        /// <summary>
        /// If separators are specified, add them.
        /// </summary>
        /// <param name="abSeparators"></param>
        /// <returns></returns>
        private MenuItem[] setupSeparators(bool[] abSeparators)
        {
            int iLengthMenu = aoMenuItems.Length;
            // A null flag array means no separators.
            if (abSeparators == null)
            {
                // Set false for each menu item. We want to avoid ever
                // checking for a null-reference.
                abSeparators = new bool[iLengthMenu];
                for (int count = 0; count < iLengthMenu; count++)
                {
                    abSeparators[count] = false;
                } //for
            } //if

            // Calcualte the number of menu items.
            int iMIs = aoMenuItems.Length;
            // Each true flag adds one slot for a separator.
            for (int i = 0; i < abSeparators.Length; i++)
            {
                if (abSeparators[i])
                {
                    iMIs++;
                }
            } //for

            MenuItem[] amiFinal = new MenuItem[iMIs];
            int iIndex = 0;
            for (int i = 0; i < iLengthMenu; i++)
            {
                amiFinal[iIndex] = aoMenuItems[i];

                // A separator goes right after item i; with three items and flags {false, true,
                // false}, the result is item 0, item 1, separator, item 2, four slots in all.
                if (abSeparators[i])
                {
                    // Only add separators if they're specified...
                    iIndex++;
                    amiFinal[iIndex] = new MenuItem();
                    amiFinal[iIndex].Text = ccMenuItem.sSEPARATOR_TEXT;
                    amiFinal[iIndex].Index = iIndex;
                }

                iIndex++;
            }
            return amiFinal;
        }
        #endregion
    }
}
