/*
 * Generic OCR engine that recognizes an Image or image bytes into a page; its constraints bind the
 * builder, page, character list and character types to one another.
 */
using System;
using System.Drawing;

namespace PriteNia.OCR
{
    public interface IOCREngineBase<TPageBuilder, TPage, TCharList, TChar> : IDisposable
        where TPageBuilder : IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        TPageBuilder PageBuilder {
            get;
        }

        TPage Recognize(Image image);
        TPage Recognize(byte[] image);
    }
}
