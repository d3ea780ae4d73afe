/*
 * Describes one image for the page packer in DistributorPage: iht and iwd give its size, iX and iY
 * are written when it is placed, and both slice sizes stay -1 unless the five-argument constructor
 * supplies them.
 */
namespace com.elmeren.printing
{
    internal class DistributorImage
    {
        public int iht;
        public int iPos;
        public int iSliceHeight;
        public int iSliceWidth;
        public int iwd;
        public int iX;
        public int iY;

        public DistributorImage(int h, int w, int p)
        {
            iht = h;
            iwd = w;
            iPos = p;
            iSliceWidth = -1;
            iSliceHeight = -1;
        }

        public DistributorImage(int h, int w, int p, int sw, int sh)
        {
            iht = h;
            iwd = w;
            iPos = p;
            iSliceWidth = sw;
            iSliceHeight = sh;
        }

        public int getArea()
        {
            return iht*iwd;
        }
    }
}
