using System;
using com.elmeren.database.utilities;

namespace com.elmeren.utilities
{
    /// <summary>
    /// The product modules, combinable as bit flags.
    /// </summary>
    [Flags]
    enum ProductModule : short
    {
        /// <summary>none selected</summary>
        None = 0,

        /// <summary>
        /// Each module takes its own bit, so modules combine with bitwise OR, for example Receipt |
        /// Document = 5.
        /// </summary>
        Receipt = 1,
        BusinessCard = 2,
        Document = 4, 
        Tax = 8,
        Inbox = 16,
        /// <summary>
        /// All is the OR of every module bit, 1 + 2 + 4 + 8 + 16 = 31, and must be raised whenever
        /// a module is added.
        /// </summary>
        All = 31,
    }
}
