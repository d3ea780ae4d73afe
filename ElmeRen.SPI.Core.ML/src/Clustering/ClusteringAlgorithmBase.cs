using System;
using System.Collections.Generic;
using ElmeRen.SPI.Core.MathLib.Matrix;

namespace ElmeRen.SPI.Core.ML.Clustering
{
    /// <summary>
    /// Base class for clustering algorithms.
    /// </summary>
    public abstract class ClusteringAlgorithmBase
    {
        /// <summary>
        /// Cluster the gives data set.
        /// </summary>
        /// <param name="data">Dataset to cluster.</param>
        /// <returns>List of clusters.</returns>
        public abstract List<Cluster> ClusterDataSet(Matrix data);
       
        //convenience measurement functions.
        #region convenience distance measurements

        /// <summary>
        /// Compute euclidean distance.
        /// </summary>
        /// <param name="X">Node X.</param>
        /// <param name="Y">Node Y.</param>
        /// <returns>distance (double)</returns>
        protected double EuclideanDistance(double[] X, double[] Y)
        {
            int len = 0;
            double dist = 0;
            double temp = 0;

            // Upper bounds are compared, so arrays of different lengths throw before any element
            // is read. Two empty arrays pass and give distance 0.
            if (X.GetUpperBound(0) != Y.GetUpperBound(0))
            {
                throw new ArgumentException("the number of elements in X must match the number of elements in Y");
            }

            len = X.Length;

            //compute squared differences + sum
            for (int i = 0; i < len; i++)
            {
                // Example: X=(0,0) and Y=(3,4) sum 9+16=25, so the distance is 5.
                temp += Math.Pow(Math.Abs(X[i] - Y[i]), 2);
            }
            
            dist = Math.Sqrt(temp);
            return dist;

        }//end of EuclideanDistance

        /// <summary>
        /// Calculates the Manhattan Distance between instance 1 and instance 2
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <returns></returns>
        protected double ManhattanDistance(double[] X, double[] Y)
        {
            int len = 0;
            double dist = 0;
            double temp = 0;

            // This uses the same length rule as EuclideanDistance, and the result is the plain sum
            // of absolute coordinate differences.
            if (X.GetUpperBound(0) != Y.GetUpperBound(0))
            {
                throw new ArgumentException("the number of elements in X must match the number of elements in Y");
            }

            len = X.Length;

            //compute absolute differences + sum
            for (int i = 0; i < len; i++)
            {
                // Example: X=(0,0) and Y=(3,4) give 3+4=7, where the Euclidean distance is 5.
                temp += Math.Abs(X[i] - Y[i]);
            }

            dist = temp;
            return dist;
         }//end of ManhattanDistance

        #endregion convenience measurement functions end
    }//end of ClusteringAlgorithm
}
