/*
 * Turns an object type into the matching line-item object, and into a typed data row for grid
 * display. getLineItem maps each parent type and its recycle-bin twin onto one line-item class,
 * passing the matching line-item object type. It returns null for container types and throws for
 * any other type. getDataRow first asks the grid manager for the type's data table, makes a new
 * untyped row from it and wraps that row in the typed row class for the type.
 */
using System;

using System.Data;

using com.elmeren.utilities;
using com.elmeren.datamodel;

namespace com.elmeren.documents.lineitem
{
    abstract class acLineItemFactory
    {
        /// <summary>
        /// Example: ActionItem with an ID builds ccActionItemLineItem with ActionItemLineItem, and
        /// RecycleBinContact builds ccContactLineItem with RecycleBinContactLineItem. The same
        /// class serves both the live list and the recycle bin, and only the object type differs.
        /// </summary>
        public static acLineItem getLineItem(ccID oID, enumObjectTypes objectType)
        {
            acLineItem oLineItemObject = null;

            switch (objectType)
            {
                case enumObjectTypes.Contact:
                    {
                        oLineItemObject = new ccContactLineItem(oID, enumObjectTypes.ContactLineItem);
                        break;
                    }
                case enumObjectTypes.RecycleBinContact:
                    {
                        oLineItemObject = new ccContactLineItem(oID, enumObjectTypes.RecycleBinContactLineItem);
                        break;
                    }
                case enumObjectTypes.ActionItem:
                    {
                        oLineItemObject = new ccActionItemLineItem(oID, enumObjectTypes.ActionItemLineItem);
                        break;
                    }
                case enumObjectTypes.ElRec:
                    {
                        oLineItemObject = new ccElRecLineItem(oID, enumObjectTypes.ElRecLineItem);
                        break;
                    }
                case enumObjectTypes.RecycleBinElRec:
                    {
                        oLineItemObject = new ccElRecLineItem(oID, enumObjectTypes.RecycleBinElRecLineItem);
                        break;
                    }
                // Expense report line items are built without the passed ID, so oID is ignored in
                // both of these cases.
                case enumObjectTypes.ExpenseReport:
                    {
                        oLineItemObject = new ccExpenseReportLineItem(enumObjectTypes.ExpenseReportLineItem);
                        break;
                    }
                case enumObjectTypes.RecycleBinExpenseReport:
                    {
                        oLineItemObject = new ccExpenseReportLineItem(enumObjectTypes.RecycleBinExpenseReportLineItem);
                        break;
                    }
                case enumObjectTypes.DigitalDoc:
                    {
                        oLineItemObject = new ccDigitalDocLineItem(oID, enumObjectTypes.DigitalDocLineItem);
                        break;
                    }
                case enumObjectTypes.RecycleBinDigitalDoc:
                    {
                        oLineItemObject = new ccDigitalDocLineItem(oID, enumObjectTypes.RecycleBinDigitalDocLineItem);
                        break;
                    }
                case enumObjectTypes.DigitalDocContainer:
                    {
                        // A null ID selects the constructor that takes only the object type. The
                        // recycle-bin case below always passes oID through, null or not.
                        if (oID == null)
                        {
                            oLineItemObject = new ccDigitalDocContainerLineItem(enumObjectTypes.DigitalDocContainerLineItem);
                        }
                        else
                        {
                            oLineItemObject = new ccDigitalDocContainerLineItem(oID, enumObjectTypes.DigitalDocContainerLineItem);
                        }
                        break;
                    }
                case enumObjectTypes.RecycleBinDigitalDocContainer:
                    {
                        oLineItemObject = new ccDigitalDocContainerLineItem(oID, enumObjectTypes.RecycleBinDigitalDocContainerLineItem);
                        break;
                    }
                // Container types are recognised but get no line item. The method returns null
                // here rather than throwing, so callers must test the result for null.
                case enumObjectTypes.ERContainer:
                case enumObjectTypes.RecycleBinERContainer:
                case enumObjectTypes.ContactContainer:
                case enumObjectTypes.RecycleBinContactContainer:
                case enumObjectTypes.DDContainer:
                case enumObjectTypes.RecycleBinDDContainer:
                    {
                        //Return Null since these are not to be treated as line items
                        return oLineItemObject;
                    }
                // Any other type throws, including the line-item types themselves, so this method
                // accepts only the parent types listed above.
                default:
                    {
                        throw new NotImplementedException(objectType.ToString() + " has no line items");
                    }
            }

            return oLineItemObject;
        }

        /// <summary>
        /// Will return a data row associated with the passed in object type
        /// </summary>
        public static IDataRow getDataRow(enumObjectTypes objectType)
        {
            // The table lookup runs before the switch. A type with no table fails here even when a
            // row class exists for it. A type that has a table but no case below still creates a
            // row before the final throw.
            com.elmeren.datamodel.ccDataTable oTable = com.elmeren.gui.utilities.ccGridManager.getDataTable(objectType);

            if (oTable == null)
                throw new Exception("No Data Table For " + Convert.ToString(objectType)); ;

            DataRow oDataRow = oTable.NewRow();

            // The contact, action item, ElRec and digital doc families accept both their parent
            // and line-item types. Every typed row wraps the new untyped row and is given 0 as its
            // second argument.
            switch (objectType)
            {
                case enumObjectTypes.Contact:
                case enumObjectTypes.RecycleBinContact:
                case enumObjectTypes.ContactLineItem:
                case enumObjectTypes.RecycleBinContactLineItem:
                    {
                        return new ccContactDataRow(oDataRow, 0);
                    }
                case enumObjectTypes.ActionItem:
                case enumObjectTypes.ActionItemLineItem:
                    {
                        return new ccActionItemDataRow(oDataRow, 0);
                    }
                case enumObjectTypes.ElRec:
                case enumObjectTypes.RecycleBinElRec:
                case enumObjectTypes.ElRecLineItem:
                case enumObjectTypes.RecycleBinElRecLineItem:
                    {
                        return new ccReceiptDataRow(oDataRow, 0);
                    }
                // Only the line-item types are accepted here. A plain ExpenseReport has no case
                // and ends at the exception below.
                case enumObjectTypes.ExpenseReportLineItem:
                case enumObjectTypes.RecycleBinExpenseReportLineItem:
                    {
                        return new ccExpenseReportDataRow(oDataRow, 0);
                    }
                // As with expense reports, only the line-item types of the digital doc container
                // are matched.
                case enumObjectTypes.DigitalDocContainerLineItem:
                case enumObjectTypes.RecycleBinDigitalDocContainerLineItem:
                    {
                        return new ccDigitalDocContainerDataRow(oDataRow, 0);
                    }
                case enumObjectTypes.DigitalDoc:
                case enumObjectTypes.DigitalDocLineItem:
                case enumObjectTypes.RecycleBinDigitalDoc:
                case enumObjectTypes.RecycleBinDigitalDocLineItem:
                    {
                        return new ccDigitalDocDataRow(oDataRow, 0);
                    }
            }

            // Reached by any type that has a data table but none of the cases above.
            throw new Exception("No DataRow Available for " + objectType);
        }

    }
}
