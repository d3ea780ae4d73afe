/*
 * Returns the Euclidean length of (a, b) by factoring out the larger magnitude, so the squared
 * ratio is at most one.
 */
using System;

namespace PriteNia.DocumentEngines.Receipt
{
    internal class Common
    {
        //====================================================
        //This function return sqrt(a^2 + b^2) without
        //under/overflow
        static public double Hypot(double a, double b)
        {
            double result;
            if (Math.Abs(a) > Math.Abs(b))
            {
                result = b / a;
                result = Math.Abs(a) * Math.Sqrt(1 + result * result);
            }
            else if (b != 0)
            {
                // For a = 3 and b = 4 the ratio is 0.75, giving 4 * sqrt(1.5625) = 5.
                result = a / b;
                result = Math.Abs(b) * Math.Sqrt(1 + result * result);
            }
            else
            {
                // Both inputs are zero here, so no division is attempted.
                result = 0;
            }
            return result;
        }
    }
}
