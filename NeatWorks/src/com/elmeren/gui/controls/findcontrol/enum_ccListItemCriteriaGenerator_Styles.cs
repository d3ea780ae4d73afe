/*
 * Five layout styles numbered 0 to 4; the default value 0 is Standard, not NONE.
 */
using System.Windows.Forms;
using MiraTro.QuickScanBroker;
using com.elmeren.datamodel;
using com.elmeren.utilities;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.controls.listmanager;
using com.elmeren.database.factories;
using com.elmeren.database.sql;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.controls.findcontrol
{    
    public enum enum_ccListItemCriteriaGenerator_Styles
    {
        Standard,
        SimpleCheckedComboBox,
        SimpleCheckedListBox,
        StandardHorizontalLayOut,
        /// <summary>
        /// NONE is 4, so an unset field never reads as NONE.
        /// </summary>
        NONE
    }
}
