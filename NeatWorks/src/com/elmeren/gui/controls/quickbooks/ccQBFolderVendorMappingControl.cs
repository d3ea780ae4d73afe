using System.Collections.Generic;

using com.elmeren.containers;
using com.elmeren.documents;
using Interop.QBFC7;

namespace com.elmeren.gui.controls.quickbooks {


    /// <summary>
    /// ccQBFolderVendorMappingControl - Maps expense reports (receipt folders) to the QuickBooks
    /// vendors (employees) whose bills they become.  The folders are shown in alphabetical order.
    /// </summary>
    internal class ccQBFolderVendorMappingControl : ccQBBaseMappingControl {


        /// <summary>
        /// ccQBFolderVendorMappingControl - constructor.
        /// </summary>
        public ccQBFolderVendorMappingControl() {

            UpdateHeaderText("Expense Report", "QuickBooks Vendor");
        }


        #region Protected Methods


        protected override string GetQBItemValue(IQBBase oQBItem) {

            return ((IVendorRet)oQBItem).Name.GetValue();
        }


        protected override string GetNRItemValue(acNRBase oNRItem) {

            return ((acFinancialContainer)oNRItem).ERName;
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
