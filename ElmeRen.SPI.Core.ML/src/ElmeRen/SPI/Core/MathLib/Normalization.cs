/*
 * Provides two element-wise transforms with scalar and list forms. The reciprocal y = 1/x maps
 * zero to zero, and is used for both normalization and denormalization because it is its own
 * inverse for nonzero values. The delta transform x/√(x²+smoothing) squashes any value into the
 * open range (-1, 1), using a default smoothing of 100. The list forms apply the scalar version to
 * each element, but they treat the caller's list differently.
 */
using System;
using System.Collections.Generic;

namespace ElmeRen.SPI.Core.MathLib
{
    public static class Normalization
    {
        #region SimpleNormalization
        /// <summary>
        /// y = 1/x.
        /// </summary>
        public static double SimpleNormalization(double input)
        {
            // Zero returns zero rather than infinity, so a zero survives a round trip through
            // normalization and denormalization.
            if (input == 0) return 0;

            return (1 / input);
        }

        /// <summary>
        /// y = 1/x.<br/>
        /// </summary>
        public static List<double> SimpleNormalization(List<double> input)
        {
            // Overwrites the caller's list in place and returns that same list instance.
            for (int i = 0; i < input.Count; i++)
                input[i] = SimpleNormalization(input[i]);
            return input;
        }

        /// <summary>
        /// y = 1/x.
        /// </summary>
        public static double SimpleDenormalization(double input)=> SimpleNormalization(input);
        
        /// <summary>
        /// y = 1/x.
        /// </summary>
        public static List<double> SimpleDenormalization(List<double> input) => SimpleNormalization(input);
        #endregion

        #region DeltaNormalization
        /// <summary>
        /// y = x/√(x^2+smoothing)
        /// </summary>
        public static double DeltaNormalization(double input, double smoothing) => (input / Math.Sqrt(Math.Pow(input, 2) + smoothing));
        
        /// <summary>
        /// y = x/√x^2+100
        /// </summary>
        public static double DeltaNormalization(double input)=> DeltaNormalization(input, 100);
        
        /// <summary>
        /// y = x/√(x^2+smoothing)
        /// </summary>
        public static List<double> DeltaNormalization(List<double> input, double smoothing)
        {
            // Builds a new list, so the input list is left unchanged, unlike the reciprocal list
            // overload.
            List<double> _TR = new List<double>();
            // For example, x = 10 with smoothing 100 gives 10/√200 ≈ 0.707, and a positive
            // smoothing keeps each result strictly between -1 and 1.
            for (int i = 0; i < input.Count; i++)
                _TR.Add(DeltaNormalization(input[i], smoothing));
            return _TR;
        }
        
        /// <summary>
        /// y = x/√x^2+100
        /// </summary>
        public static List<double> DeltaNormalization(List<double> input)=> DeltaNormalization(input, 100);
        #endregion
    }
}
