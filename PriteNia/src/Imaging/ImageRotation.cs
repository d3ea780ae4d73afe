/*
 * Rotation states; each flipped state equals its unflipped state plus 128, so RightFlipped is
 * Right (2) plus 128, which is 130.
 */
namespace PriteNia.Imaging
{
    /// <summary>
    /// Rotation States.
    /// </summary>
    public enum ImageRotation
    {
        Auto = 0,
        None = 1,
        Rotate0 = None,
        Right = 2,
        Down = 3,
        Left = 4,

        Flipped = 129,
        RightFlipped = 130,
        DownFlipped = 131,
        LeftFlipped = 132
    }
}
