using PriteNia.Common;
using PriteNia.DocumentConverter;
using System;

namespace PriteNia.DocumentConverter.Neat
{
    #region Neat Converter Formats

    /// <summary>
    /// Defines the Excel formats this SDK supports for conversion.
    /// </summary>
    public enum NeatExcelFormat
    {
        /// <summary>
        /// Any mapping to the native values must be written out; these ordinals differ from
        /// NCConverterOutputFormat.
        /// </summary>
        Excel2000,
        Excel2007
    }

    /// <summary>
    /// Defines the HTML formats this SDK supports for conversion.
    /// </summary>
    public enum NeatHTMLFormat
    {
        HTML3_2,
        HTML4_0
    }

    /// <summary>
    /// Defines the PDF formats this SDK supports for conversion.
    /// </summary>
    public enum NeatPDFFormat
    {
        /// <summary>
        /// ImageOnly and ImageOnText match PDF_IMAGE and PDF_IMAGE_ON_TEXT in meaning, not in
        /// ordinal, beyond the first.
        /// </summary>
        ImageOnly,
        ImageOnText,
        /// <summary>
        /// The archive form the SDK interop asks for (the "PDF (Searchable)" exports): it has no
        /// case in NeatPDFConverter, so it is written as PDF_IMAGE_ON_TEXT.
        /// </summary>
        PdfA
    }

    /// <summary>
    /// Defines the PowerPoint formats this SDK supports for conversion.
    /// </summary>
    public enum NeatPowerPointFormat
    {
        PowerPoint97,
        PowerPoint2007
    }

    /// <summary>
    /// Defines the Text formats this SDK supports for conversion.
    /// </summary>
    public enum NeatTextFormat
    {
        UnicodeFormattedText,
        FormattedText
    }

    /// <summary>
    /// Defines the Word formats this SDK supports for conversion.
    /// </summary>
    public enum NeatWordFormat
    {
        WordRTF_2000,
        Word2000_XP,
        Word2007_XP
    }

    #endregion
}
