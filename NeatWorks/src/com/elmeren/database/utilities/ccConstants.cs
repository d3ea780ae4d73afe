namespace com.elmeren.database.utilities
{
    /// <summary>
    /// Values that stand for "no value" where the type has no null.
    /// </summary>
    internal static class ccConstants
    {
        /// <summary>
        /// A decimal with no value; written to the database as NULL.
        /// </summary>
        public const decimal NULL_DECIMAL = decimal.MinValue;
    }
}
