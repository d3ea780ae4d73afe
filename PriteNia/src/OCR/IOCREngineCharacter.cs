/*
 * One recognized element, with its character code, bounding rectangle and layout level.
 */
using System.Drawing;

namespace PriteNia.OCR
{
    public interface IOCREngineCharacter
    {
        Rectangle Bounds {
            get;
        }

        char Code {
            get;
        }

        CharacterType Type {
            get;
        }
    }
}
