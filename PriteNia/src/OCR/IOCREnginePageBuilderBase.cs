/*
 * Builds a page from text, image bytes and characters added one at a time, each with its code,
 * type and bounds; BuildPage returns the resulting page.
 */
using System.Drawing;

namespace PriteNia.OCR
{
    public interface IOCREnginePageBuilderBase<TPage, TCharList, TChar>
        where TPage : IOCREnginePageBase<TCharList, TChar>
        where TCharList : IOCREngineCharacterListBase<TChar>
        where TChar : IOCREngineCharacter
    {
        void Reset();
        TPage BuildPage();
        void SetPageData(string text, byte[] image);
        void AddCharacter(char code, CharacterType type, Rectangle bounds);
    }
}
