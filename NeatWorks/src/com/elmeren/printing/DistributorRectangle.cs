/*
 * An axis-aligned rectangle given by its top-left and bottom-right corners plus a priority, which
 * DistributorPage sets to 1 or 2. Width, height and area are plain differences, e.g. (0,0) to
 * (800,1000) gives 800×1000 = 800000; swapped corners give negative values.
 */
namespace com.elmeren.printing
{
    internal class DistributorRectangle
    {
        public int bottomRightX;
        public int bottomRightY;
        public int iPriority;
        public int topLeftX;
        public int topLeftY;

        public DistributorRectangle(int tX, int tY, int bX, int bY, int iP)
        {
            topLeftX = tX;
            topLeftY = tY;
            bottomRightX = bX;
            bottomRightY = bY;
            iPriority = iP;
        }

        public int getHeight()
        {
            return bottomRightY - topLeftY;
        }

        public int getWidth()
        {
            return bottomRightX - topLeftX;
        }

        public int getArea()
        {
            return (bottomRightY - topLeftY)*(bottomRightX - topLeftX);
        }
    }
}
