using System;

namespace ElmeRen.Core.Utilities
{
	/// <summary>
	/// Utilities used for date and time values
	/// </summary>
	public sealed class DateTimeUtil
	{
		/// <summary>
		///     This static member is used to merge a date and a time
		/// </summary> 
		public static DateTime MergeDateTime(DateTime date, DateTime time)
		{
			string sDate = date.ToString("MM/dd/yyyy");
			string sTime = time.ToString("hh:m:s t") + "M";
			return DateTime.Parse(sDate + " " + sTime);
		} // MergeDateTime
	} // class DateTimeUtil
} // namespace ElmeRen.Core.Utilities
