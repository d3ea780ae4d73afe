using System;

namespace com.elmeren.utilities
{
    /// <summary>
    /// A simple valid list of the data types possible in a table field.
    /// </summary>
    public enum DataTypes
    {
        Boolean,
        Text,
        /// <summary>
        /// The values skip 2, so Float is 3 and the members after it run from 4 to 9; stored values
        /// depend on this numbering.
        /// </summary>
        Float = 3,
        Integer,
        Date,
        Picture,
        ID,
        Object,
        Decimal
    };
}
