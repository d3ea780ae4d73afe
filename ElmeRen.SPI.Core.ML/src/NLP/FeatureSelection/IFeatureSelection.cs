using System.Collections.Generic;

namespace ElmeRen.SPI.Core.ML.NLP.FeatureSelection
{
    /// <summary>
    /// Selects the terms of a document category collection that best tell its categories apart.
    /// </summary>
    public interface IFeatureSelection
    {
        List<string> SelectFeatures(DocumentCategoryCollection documentCategories);
    }
}
