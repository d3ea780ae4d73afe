/*
 * Disposable recognition result that holds the text, the image bytes and the character list, each
 * of them settable.
 */
using System;
using System.Drawing;

namespace PriteNia.OCR
{
    public interface IOCREnginePageBase<TCharList, TChar> : IDisposable
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        string Text { get; set; }
        byte[] Image { get; set; }
        TCharList Characters { get; set; }
    }
}
