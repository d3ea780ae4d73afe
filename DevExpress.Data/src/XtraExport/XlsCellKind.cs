/*
 * Names the kinds of cell value used when exporting to an xls file.
 */
using System;

namespace DevExpress.XtraExport
{
	public enum XlsCellKind
	{
    	None,
		Integer,
		Double,
		BoolAndBool
	}
}
