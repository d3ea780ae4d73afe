/*
 * Computes the sample standard deviation in a single pass from a running sum and sum of squares.
 * It also evaluates the Gaussian probability density for a value, mean and deviation.
 */
using System;

namespace ElmeRen.SPI.Core.MathLib
{
    public static class StandardDeviation
    {
        public static double Compute(double[] num)
        {
            double standardDev;
            double sum = 0, sumOfSquare = 0;

            for (int i = 0; i < num.Length; ++i)
            {
                sum += num[i];
                sumOfSquare += Math.Pow(num[i], 2);
            }
            // This is n·Σx² − (Σx)² over n(n−1), the n−1 sample variance: for {1,2,3}, UP = 3·14 −
            // 36 = 6 and 6/(3·2) = 1.
            double UP = num.Length * sumOfSquare - Math.Pow(sum, 2);
            double DW = (double)num.Length;
            // An empty or one-element array gives 0/0 here, so the result is NaN.
            standardDev = UP / (DW * (num.Length - 1));

            standardDev = Math.Sqrt(standardDev);

            return standardDev;
        }

        private static double Average(double[] num)
        {
            double sum = 0;

            for (int i = 0; i < num.Length; ++i)
            {
                sum += num[i];
            }

            return sum / (double)num.Length;
        }


        public static double NormalDistribution(double x, double mean, double deviation)
        {
            // With x equal to the mean and deviation 1, the result is 1/√(2π) ≈ 0.399.
            double _TR = 1 / Math.Sqrt(2 * Math.PI * Math.Pow(deviation, 2));
            _TR *= Math.Exp(-1 * (Math.Pow((x - mean), 2) / (2 * Math.Pow(deviation, 2))));
            return _TR;
        }
    }
}
