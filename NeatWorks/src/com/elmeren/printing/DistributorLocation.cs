/*
 * A candidate top-left corner from DistributorPage.analyzeDI, with a score giving the percent of
 * the chosen free rectangle left unused.
 */
namespace com.elmeren.printing
{
    internal class DistributorLocation
    {
        public int score;
        public int x;
        public int y;

        public DistributorLocation(int xValue, int yValue, int sc)
        {
            x = xValue;
            y = yValue;
            score = sc;
        }
    }
}
