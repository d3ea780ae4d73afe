namespace PriteNia.Classification
{
	using System;
    using PriteNia.Common;

    /// <summary>
	/// Represents the result of a basic single document type name classification. 
	/// (Used before OCR is performed against a page.)
	/// </summary>
    public interface IClassifierResult<TClass>
    {
        /// <summary>
        /// Gets Name.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// Gets DocumentType.
        /// </summary>
        TClass Class { get; set; }
    }
    
	/// <summary>
	/// Represents a type that classifies pages.
	/// </summary>
    public interface IPageClassifier
        <
        TResult,
        TClass
        >
        : IDisposable
        where TResult : IClassifierResult<TClass>
    {
        /// <summary>
        /// Classifies the page using the specified OCR text, binary image and optional metadata.
        /// </summary>
        /// <param name="text">The text to classify.</param>
        /// <param name="image">The image to classify. Format of image is the raw byte contents of an encoded image format supported 
        /// by the classification engine. Encoding format is determined automatically.</param>
        TResult Classify(string text, byte[] image);
    }
    
	/// <summary>
	/// Represents a type that classifies text.
	/// </summary>
	public interface ITextClassifier
        <
        TResult,
        TClass
        >
        : IDisposable
        where TResult : IClassifierResult<TClass>
	{
        /// <summary>
        /// Classifies the specified text by invoking the supplied text classifier function.
        /// </summary>
        /// <param name="text">The text to classify.</param>
        TResult Classify(string text);
    }
}
