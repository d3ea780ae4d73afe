/*
 * Holds two integers exactly as given; it has no behaviour of its own.
 */
namespace com.elmeren.printing
{
    internal class DistributorPair
    {
        public int val1;
        public int val2;

        public DistributorPair(int v1, int v2)
        {
            val1 = v1;
            val2 = v2;
        }
    }
}
