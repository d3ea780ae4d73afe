/*
 * Computes sqrt(a*a + b*b) by first dividing by the larger magnitude, so only a ratio of at most 1
 * is squared and large inputs do not overflow.
 */
using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
    internal class Common
    {
        public static double Hypot(double a, double b)
        {
            double r;
            if (Math.Abs(a) > Math.Abs(b))
            {
                // Example: for a=3, b=4 the else-if branch runs, giving r=0.75 and then
                // 4*sqrt(1.5625)=5.
                r = b / a;
                r = Math.Abs(a) * Math.Sqrt(1 + r * r);
            }
            else if (b != 0)
            {
                r = a / b;
                r = Math.Abs(b) * Math.Sqrt(1 + r * r);
            }
            else
            {
                // When both inputs are zero, this returns 0 rather than dividing 0 by 0.
                r = 0;
            }

            return r;
        }
    }
}
