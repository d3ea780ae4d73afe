namespace com.elmeren.database.sql
{
	/// <summary>
	/// Database definitions shared by the screens and the reports.
	/// </summary>
	internal static class ccDatabaseUtility
	{
		/// <summary>
		/// The data type ids (DATATYPEID) a field descriptor carries.
		/// </summary>
		public enum enumFieldDataTypes : byte
		{
			Boolean = 0,
			Text = 1,
			Currency = 3,
			Number = 4,
			Date = 5,
			Picture = 6,
			Link = 7,
			Lines = 8,
			Decimal = 9
		}
	}
}
