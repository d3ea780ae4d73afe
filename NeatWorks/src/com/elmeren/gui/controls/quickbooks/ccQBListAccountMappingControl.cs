using System.Collections.Generic;

using com.elmeren.documents;
using com.elmeren.utilities;
using Interop.QBFC7;

namespace com.elmeren.gui.controls.quickbooks {


    /// <summary>
    /// ccQBListAccountMappingControl - Maps the values of a NW list (expense categories, payment
    /// types) to QuickBooks accounts.  The list values are shown in alphabetical order.
    /// </summary>
    internal class ccQBListAccountMappingControl : ccQBBaseMappingControl {


        #region Protected Methods


        protected override string GetQBItemValue(IQBBase oQBItem) {

            return ((IAccountRet)oQBItem).FullName.GetValue();
        }


        protected override string GetNRItemValue(acNRBase oNRItem) {

            return ((ccListItem)oNRItem).ItemValue;
        }


        protected override void PopulateAndSortNRItems(Dictionary<acNRBase, IQBBase>.KeyCollection oKeys, ref List<acNRBase> lstOrderedKeys) {

            lstOrderedKeys = new List<acNRBase>(oKeys);
            lstOrderedKeys.Sort(delegate(acNRBase oItem1, acNRBase oItem2) {
                return string.Compare(GetNRItemValue(oItem1), GetNRItemValue(oItem2), true);
            });
        }


        #endregion
    }
}
