namespace PriteNia.Common
{
    /// <remarks>
    /// This type mirrors ncDocumentType.
    /// </remarks>
    public enum NeatDocumentType
    {
        /// <summary>
        /// Values must match the native enum exactly, because they cross the interop boundary as
        /// numbers.
        /// </summary>
        Unknown = -1,
        BusinessCard = 0,
        Receipt = 1,
        Document = 2,
        /// <summary>
        /// A document whose pages are kept black and white.
        /// </summary>
        Binary = 3,

        /// <summary>
        /// The same members under the names the engines use.
        /// </summary>
        ND_Invalid = Unknown,
        Undetermined = Unknown,
        Any = Unknown,
        GeneralDocument = Document,
        FlatbedDocument = Document
    }
}
