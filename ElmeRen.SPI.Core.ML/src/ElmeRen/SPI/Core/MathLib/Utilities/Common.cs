using System;

namespace ElmeRen.SPI.Core.MathLib.Utilities
{
	internal class Common
	{
		/// <summary>
		/// Computes the sqrt(a^2+b^2) without
		/// destructive underflow or overflow.
		/// </summary>
		public static double Hypot(double a, double b)
		{
			double r;
			// Dividing by the larger magnitude keeps |r| <= 1, so r*r cannot overflow. For
			// example, a=3 and b=4 give 4*sqrt(1.5625)=5.
			if (Math.Abs(a) > Math.Abs(b))
			{
				r = b/a;
				r = Math.Abs(a)*Math.Sqrt(1+r*r);
			}
			else if (b != 0)
			{
				r = a/b;
				r = Math.Abs(b)*Math.Sqrt(1+r*r);
			}
			else
			{
				// Both inputs are zero here, so 0 is returned rather than computing 0/0.
				r = 0.0;
			}
			return r;
		}
	}
}
