/*
 * Names the kinds of value an export cache cell can hold.
 */
using System;

namespace DevExpress.XtraExport
{
	public enum ExportCacheDataType
	{
	    Boolean,
		Integer,
		Double,
		Decimal,
		String,
		Object,
		Single
	}
}
