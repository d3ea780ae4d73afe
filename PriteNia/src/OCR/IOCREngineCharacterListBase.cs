using System.Collections.Generic;

namespace PriteNia.OCR
{
    /// <summary>
    /// The recognized characters of a page, in reading order.
    /// </summary>
    public interface IOCREngineCharacterListBase<TChar> : IList<TChar>
        where TChar : IOCREngineCharacter
    {
    }
}
