/*
 * Combines the calendar day of one DateTime value with the clock time of another.
 */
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
			// Keeps the midnight of the date argument and adds the time argument's offset from its
			// own midnight, so any day of 14:30 plus that day at 08:00 gives 14:30 on the first
			// day.
			return date.Date + time.TimeOfDay;
		} // MergeDateTime
	} // class DateTimeUtil
} // namespace ElmeRen.Core.Utilities
