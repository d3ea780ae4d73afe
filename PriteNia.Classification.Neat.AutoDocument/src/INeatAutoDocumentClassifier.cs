/*
 * Declares a classifier that accepts text alone, text with raw image bytes, or text with an
 * INeatImage, and that can be disposed.
 */
namespace PriteNia.Classification.Neat.AutoDocument
{
    using System;
    using global::PriteNia.Imaging.Neat;
    using global::PriteNia.Common;

    public interface INeatAutoDocumentClassifier : IDocumentClassifier<INeatAutoDocumentClassifierResult, NeatDocumentType>, ITextClassifier<INeatAutoDocumentClassifierResult, NeatDocumentType>, IPageClassifier<INeatAutoDocumentClassifierResult, NeatDocumentType>, IDisposable
    {
        INeatAutoDocumentClassifierResult Classify(string text, INeatImage image);
    }

}
