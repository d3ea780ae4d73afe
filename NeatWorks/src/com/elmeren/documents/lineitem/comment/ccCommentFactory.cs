/*
 * Chooses and builds the comment object for a field from the owning object type, the field's
 * descriptor id and the field's current value. Contact and expense report objects get their own
 * comment classes, and so do digital document types. Everything else is routed by descriptor id to
 * tax preparation, vendor, split or receipt comments. A receipt comment under the expense category
 * descriptor is chosen by matching the field value text against each comment type's name. Split
 * comments are cached per line item in a static table until clearAll empties it; every other path
 * builds a new object or returns null.
 */
using System;
using System.Collections;
using com.elmeren.state;
using com.elmeren.utilities;
using com.elmeren.gui.events;
using com.elmeren.reporting;

namespace com.elmeren.documents.lineitem.comment
{
	/// <summary>
	/// This class will create the correct comment object based on the focus object passed
	/// to it.
	/// </summary>
	internal class ccCommentFactory
	{
        /// <summary>
        /// Maps each line item id to a single ccSplitComment, so repeated requests for the same
        /// line item return the same instance. Lookup uses Hashtable's Equals and GetHashCode on
        /// the ccID keys.
        /// </summary>
        private static readonly Hashtable _htSplitComments = new Hashtable();

        public static acComment getComment(ccHasFocus oHasFocus, ccID oLineItemID)
        {
            // Takes the type, descriptor and value from the focused field and defers to the main
            // overload.
            return getComment(oHasFocus.ObjectTypes, oHasFocus.DescriptorID, oHasFocus.getFieldValue(), oLineItemID);
        }
        private static acComment GetTaxPrepComment(ccID oLineItemID, Object oFieldValue)
        {
            // With no field value the switch runs on 0; otherwise the value text is looked up in
            // the tax schedule list to get its id.
            int iDescriptorId = 0;
            if (oFieldValue != null)
            {
                String sDescriptorValue = oFieldValue.ToString();
                iDescriptorId = ccObjectManager.getListManager().getList(enumObjectTypes.TaxScheduleId.ToString()).GetIDByValue(sDescriptorValue).ToInt();
            }
            switch (iDescriptorId)
            {
                // These three schedule ids share the child care comment class.
                case acTaxReportDefinitions.HOUSEHOLD_EXPENSE:
                case acTaxReportDefinitions.CHILD_CARE_EXPENSE:
                case acTaxReportDefinitions.CHILD_AND_DEPENDANTCARE_EXPENSE:
                    return new ccTaxPrepChildCareComment(oLineItemID, iDescriptorId,
                                                         enumObjectTypes.TaxPrepChildCareComment, true);
                case ccTaxPrepStocksBondsSellComment.iTAX_PREP_ID:
                    return new ccTaxPrepStocksBondsSellComment(oLineItemID, iDescriptorId,
                                                               enumObjectTypes.TaxPrepStocksBondsSellComment, true);
                default:
                    return new ccTaxPrepGeneralComment(oLineItemID, iDescriptorId,
                                                       enumObjectTypes.TaxPrepGeneralComment, true);
            }
        }

	    public static acComment getComment(enumObjectTypes eObjectType, short iDescriptorId, Object oFieldValue, ccID oLineItemID)
		{
			
			// Contact objects get no comment for descriptor 10; any other descriptor gets a
			// contact comment built with loadIfNull false.
			if (eObjectType == enumObjectTypes.Contact || eObjectType == enumObjectTypes.ContactLineItem)
			{
				if (iDescriptorId == 10)
				{
					return null;
				}
				return new ccContactComment (oLineItemID, iDescriptorId, false);
			}
			else if (eObjectType == enumObjectTypes.ExpenseReport || eObjectType == enumObjectTypes.ExpenseReportLineItem)
			{
				// Expense reports get no comment for descriptors 10 and 11.
				switch (iDescriptorId)
				{
					case 10 :
					case 11 :
						return null;
					default:
						return new ccExpenseReportComment (oLineItemID, iDescriptorId, false);
				}
			}
		    switch (eObjectType)
		    {   
                case enumObjectTypes.DigitalDocContainer:
                case enumObjectTypes.DigitalDocContainerLineItem:
                    return new ccDigitalDocContainerComment(oLineItemID, false);
                case enumObjectTypes.DigitalDoc:
                case enumObjectTypes.DigitalDocLineItem:
                    return new ccDigitalDocComment(oLineItemID, false);
                // Digital cabinet types fall through to the same descriptor-based routing as any
                // unlisted type.
                case enumObjectTypes.DigitalCabinet:
                case enumObjectTypes.DigitalCabinetLineItem:
                default:
                    if (iDescriptorId == ccTaxPrepGeneralComment.iDESCRIPTOR_ID)
                    {
                        return GetTaxPrepComment(oLineItemID, oFieldValue);
                    }
                    else if (iDescriptorId == ccVendorComment.iDESCRIPTOR_ID)
                    {
                        return new ccVendorComment(oLineItemID);
                    }
                    else if (iDescriptorId == ccSplitComment.iDESCRIPTOR_ID)
                    {
                        // A null line item id yields no split comment. Otherwise the cached
                        // instance is created on the first request and returned on later ones.
                        if (oLineItemID != null)
                        {
                            if (!_htSplitComments.ContainsKey(oLineItemID))
                            {
                                _htSplitComments.Add(oLineItemID, new ccSplitComment(oLineItemID, false));
                            }
                            return _htSplitComments[oLineItemID] as ccSplitComment;
                        }
                        return null;
                    }
                    return GetReceiptComment(iDescriptorId, oLineItemID, oFieldValue);
		    }
		}

        private static acComment GetReceiptComment(Int16 iDescriptorId, ccID oLineItemID, Object oFieldValue)
        {
            var sFieldValue = "";
            if (oFieldValue != null)
            {
                sFieldValue = oFieldValue.ToString();
            }
            // Name matching happens only for the expense category descriptor of the ElRec grid.
            // For example, a field value equal to the car rental comment name returns a
            // ccCarRentalComment, and a value that matches no name falls through.
            if (iDescriptorId == ccObjectManager.getGridDescriptorManager(enumObjectTypes.ElRec).GetDescriptor(enumObjectTypes.ExpenseCategoryId.ToString()).DescriptorId)
            {
                if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.AirComment))==0)
                {
                    return new ccAirComment (oLineItemID);
                }
                else if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.CarRentalComment))==0)
                {
                    return new ccCarRentalComment (oLineItemID);
                }
                else if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.FuelComment))==0)
                {
                    return new ccFuelComment(oLineItemID);
                }
                else if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.LodgingComment))==0)
                {
                    return new ccLodgingComment(oLineItemID);
                }
                else if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.MealsComment))==0)
                {
                    return new ccMealsComment(oLineItemID);
                }
                else if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.PhoneComment))==0)
                {
                    return new ccPhoneComment(oLineItemID);
                } 
                else if (sFieldValue.CompareTo(acComment.lookupCommentName(enumObjectTypes.TaxiComment))==0)
                {
                    return new ccTaxiComment(oLineItemID);
                }
            }
            // Descriptors 10 and 11 get no receipt comment, including when a category value
            // matched none of the names above.
            if (iDescriptorId == 10 ||
                iDescriptorId == 11)
            {
                return null;
            }

            // Anything left gets a general comment built with loadIfNull false.
            return new ccGeneralComment(oLineItemID, iDescriptorId, false);
        }

        public static void clearAll()
		{
			// Drops the cached split comments so the next request for any line item builds a fresh
			// one.
			_htSplitComments.Clear();
        }

        /// <summary>
        /// Passed by reference to each XML read delegate that the comment classes register.
        /// </summary>
        public struct CommentDataEntry
        {
            public short DescriptorId;
            public acComment Comment;
        }
	}
}
