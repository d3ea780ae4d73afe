/*
 * Layout levels of recognized content, from Page down to Character; Undecided and Unknown share
 * the value -1.
 */
namespace PriteNia.OCR
{
    public enum CharacterType
    {
        Undecided = -1,
        Unknown = Undecided,
        Page = 0,
        Table = 1,
        Cell = 2,
        Zone = 3,
        Textline = 4,
        Word = 5,
        Character = 6,
        All = 7
    }
}
