namespace PriteNia.DocumentEngines.GeneralDocument.Neat {
 	using System;
	using global::PriteNia.Imaging.Neat;
	using global::PriteNia.OCR;

	/// <summary>
    /// Interface encapsulating the Neat general document engine.
    /// </summary>
    public interface INeatGeneralDocumentEngine : IGeneralDocumentEngineBase<IGeneralDocumentEngineResult, INeatGeneralDocumentImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IGeneralDocumentTextProcessor, IGeneralDocumentTextProcessorResult>, IDocumentEngineBase<IGeneralDocumentEngineResult, INeatGeneralDocumentImaging, IOCREngine, IOCREnginePageBuilder, IOCREnginePage, IOCREngineCharacterList, IOCREngineCharacter, IGeneralDocumentTextProcessor, IGeneralDocumentTextProcessorResult>, IDisposable {
        /// <summary>
        /// Processes the provided PriteNia.Imaging.Neat.INeatImage object to obtain desired information.
        /// </summary>
        /// <param name="image">PriteNia.Imaging.Neat.INeatImage holding image data.</param>
        /// <returns>Interface of type IGeneralDocumentEngineResult</returns>
        IGeneralDocumentEngineResult Process(INeatImage image);
    }
}
