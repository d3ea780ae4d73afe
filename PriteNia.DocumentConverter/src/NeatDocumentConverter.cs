#region SDK Using Directives

using System;
using PriteNia.Common;
using PriteNia.Configuration;
using PriteNia.DocumentConverter.Neat;

#endregion

namespace PriteNia.DocumentConverter
{
    /// <summary>
    /// Defines the callback method that native code must use to communicate progress status to the caller.
    /// </summary>
    /// <param name="complete">The number of documents processed.</param>
    /// <param name="total">The number of total documents to be processed.</param>
    /// <param name="code">A return code.</param>
    internal delegate void StatusCallbackDelegate(Int32 complete, Int32 total, Int32 code);

    /// <summary>
    /// The numbers are passed straight to the native library and must keep these exact values.
    /// </summary>
    internal enum NCConverterOutputFormat
    {
        PDF_IMAGE = 0,
        PDF_IMAGE_ON_TEXT = 1,

        HTML3_2 = 2,
        HTML4_0 = 3,

        POWER_POINT_97 = 4,
        POWER_POINT_2007 = 5,

        RTF_WORD_2000 = 6,
        WORD_2000_XP = 7,
        WORD_2007_XP = 8,

        /// <summary>
        /// Each public format enum maps onto a subset of these values; a new public format needs a
        /// matching native value.
        /// </summary>
        EXCEL_2000 = 9,
        EXCEL_2007 = 10,

        XPS = 11,

        UNICODE_FORMATTED_TEXT = 12,

        FORMATTED_TEXT = 13,
    }

}
