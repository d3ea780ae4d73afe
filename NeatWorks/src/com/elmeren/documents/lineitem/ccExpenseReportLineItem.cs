/*
 * Line item type for expense-report containers that adds no fields or behaviour of its own. Both
 * constructors only forward to acFinancialContainerLineItem.
 */
using System;
using System.Runtime.Serialization;
using com.elmeren.datamodel;
using com.elmeren.database.utilities;
using com.elmeren.utilities;
using com.elmeren.state;
using com.elmeren.utilities.events;
using com.elmeren.gui.events;
using com.elmeren.gui.controls.supplimental;

namespace com.elmeren.documents.lineitem 
{
	[Serializable]
	internal class ccExpenseReportLineItem : acFinancialContainerLineItem
	{
		/// <summary>
		/// The object type is passed straight to the base; nothing else is set here.
		/// </summary>
		public ccExpenseReportLineItem(enumObjectTypes eObjectType) : base(eObjectType)
		{
		}

		//deserialization constructor
		protected ccExpenseReportLineItem(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
