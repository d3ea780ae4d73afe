using System;
using System.Collections.Generic;

namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Base for the clustering algorithms, holding the distance measures that subclasses share.
    /// </summary>
    internal abstract class ClusteringAlgorithmBase
    {
        /// <summary>
        /// Clustering data set.
        /// </summary>
        /// <param name="data">The data set to cluster.</param>
        /// <returns>Returns list of clusters.</returns>
        public abstract List<Cluster> ClusterDataSet(Matrix data);

        /// <summary>
        /// Protected constructor.
        /// </summary>
        protected ClusteringAlgorithmBase()
        {
        }

        /// <summary>
        /// Calculating the Euclidean distance between X and Y.
        /// </summary>
        /// <param name="X">Array X element.</param>
        /// <param name="Y">Array Y element.</param>
        /// <returns>Returns the Euclidean distance between element X and element Y.</returns>
        protected double EuclideanDistance(double[] X, double[] Y)
        {
            int Length = 0;
            double Distance = 0;
            double AddedDifference = 0;
            // For one-dimensional zero-based arrays, equal upper bounds mean equal lengths. A
            // mismatch throws instead of indexing past the shorter array.
            if (X.GetUpperBound(0) != Y.GetUpperBound(0))
            {
                throw new ArgumentException("the number of elements in X must match the number of elements in Y");
            }

            Length = X.Length;
            for (int iLoopCounter = 0; iLoopCounter < Length; iLoopCounter++)
            {
                AddedDifference = AddedDifference + Math.Pow(Math.Abs(X[iLoopCounter] - Y[iLoopCounter]), 2);
            }

            // For example, (0,0) and (3,4) give sqrt(9 + 16) = 5.
            Distance = Math.Sqrt(AddedDifference);
            return Distance;
        }

        /// <summary>
        /// Calculating The Manhattan Distance Between Points X And Y.
        /// </summary>
        /// <param name="X">Point X</param>
        /// <param name="Y">Point Y</param>
        /// <returns>Returns the Manhattan distance.</returns>
        protected double ManhattanDistance(double[] X, double[] Y)
        {
            int Length = 0;
            double Distance = 0;
            double AddedDifference = 0;
            if (X.GetUpperBound(0) != Y.GetUpperBound(0))
            {
                throw new ArgumentException("the number of elements in X must match the number of elements in Y");
            }

            Length = X.Length;
            for (int iLoopCounter = 0; iLoopCounter < Length; iLoopCounter++)
            {
                AddedDifference += Math.Abs(X[iLoopCounter] - Y[iLoopCounter]);
            }

            // For example, (0,0) and (3,4) give 3 + 4 = 7.
            Distance = AddedDifference;
            return Distance;
        }
    }

    /// <summary>
    /// The QT algorithm takes the maximum cluster diameter as a parameter. This algorithm is more costly than the K Means algorithm in terms of computation and the memory required for storing temporary Cluster lists.
    /// </summary>
    internal class QT : ClusteringAlgorithmBase
    {
        /// <summary>
        /// Max Diameter of every candidate cluster.
        /// </summary>
        private double _maxDiameter;

        /// <summary>
        /// Initialize the QT object.
        /// </summary>
        /// <param name="MaxDiameter">Param of QT.</param>
        public QT(double MaxDiameter)
        {
            // The diameter must lie in (0, 1]. Zero, negative or larger values throw.
            if (MaxDiameter <= 0.0 || MaxDiameter > 1)
            {
                throw new Exception("Invalid Input Parameter");
            }
            this._maxDiameter = MaxDiameter;
        }

        /// <summary>
        /// Clustering data set.
        /// </summary>
        /// <param name="data">The data set to cluster.</param>
        /// <returns>Returns list of clusters.</returns>
        public override List<Cluster> ClusterDataSet(Matrix data)
        {
            // convert matrix to List
            List<double[]> nodes = new List<double[]>();
            foreach (double[] row in data.Data)
            {
                nodes.Add(row);
            }

            List<Cluster> candidates = new List<Cluster>();

            // The first remaining node seeds a candidate. Nearest nodes then join while they lie
            // within half the diameter of the seed and keep every member within half the diameter
            // of the centroid. Each input node ends up in exactly one returned cluster, and an
            // empty matrix yields an empty list.
            while (nodes.Count > 0)
            {
                double[] x = nodes[0];
                Cluster candidate = new Cluster();

                candidate.AddNode(x);

                // The seed leaves the pool before the inner loop, so every outer pass shrinks the
                // pool and the loop ends.
                nodes.RemoveAt(0);

                while (nodes.Count > 0)
                {
                    int closestNodeIndex = this.findClosestNode(x, nodes);

                    if (this.EuclideanDistance(x, nodes[closestNodeIndex]) <= (this._maxDiameter / 2))
                    {
                        candidate.AddNode(nodes[closestNodeIndex]);

                        if (!this.isValidCluster(candidate))
                        {
                            // The rejected node leaves the candidate, in Nodes and in ClusterSum,
                            // but stays in the pool for a later candidate. No further nodes are
                            // tried for this one.
                            candidate.Nodes.RemoveAt(candidate.Nodes.Count - 1);
                            for (int j = 0; j < nodes[closestNodeIndex].Length; j++)
                            {
                                candidate.ClusterSum[j] -= nodes[closestNodeIndex][j];
                            }
                            break;
                        }

                        nodes.RemoveAt(closestNodeIndex);
                    }
                    else
                    {
                        // Nodes are tried nearest first, so once the nearest is too far none of
                        // the others can qualify.
                        break;
                    }
                }

                candidates.Add(candidate);
            }

            return candidates;
        }

        private int findClosestNode(double[] input, List<double[]> nodes)
        {
            int count = nodes.Count;
            int closestNodeIndex = 0;
            double distance = 0;

            // double.MinValue marks that no distance has been seen yet, since real distances are
            // never negative. On ties the earliest index wins.
            double min = double.MinValue;

            for (int i = 0; i < count; i++)
            {
                distance = this.EuclideanDistance(input, nodes[i]);

                if (distance < min || min == double.MinValue)
                {
                    closestNodeIndex = i;
                    min = distance;
                }
            }

            return closestNodeIndex;
        }

        private bool isValidCluster(Cluster cluster)
        {
            // Every node in the cluster must lie within half the maximum diameter of the centroid.
            foreach (double[] node in cluster.Nodes)
            {
                if (this.EuclideanDistance(node, cluster.GetCentroid()) > (this._maxDiameter / 2))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
