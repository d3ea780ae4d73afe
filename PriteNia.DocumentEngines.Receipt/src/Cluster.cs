using System;
using System.Collections.Generic;
using System.Linq;

namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// Cluster which contains the nodes
    /// </summary>
    [Serializable]
    internal class Cluster
    {
        /// <summary>
        /// Holds every node/data in the  cluster.
        /// </summary>
        private List<double[]> _nodes;

        /// <summary>
        /// Holds the sum of all the elements in the cluster for each dimension.
        /// </summary>
        private double[] _clusterSum;

        /// <summary>
        /// Zero means no node has been added yet, and the first AddNode sets it.
        /// </summary>
        private int _dimensions;

        /// <summary>
        /// Gets the Sum Of Cluster Elements.
        /// </summary>
        public double[] ClusterSum
        {
            get { return this._clusterSum; }
        }

        /// <summary>
        /// Gets the List Of Cluster Member.
        /// </summary>
        public List<double[]> Nodes
        {
            get { return this._nodes; }
        }

        /// <summary>
        /// Initialize the cluster object.
        /// </summary>
        public Cluster()
        {
            this._nodes = new List<double[]>();
            this._dimensions = 0;
        }

        /// <summary>
        /// Initialize cluster object..
        /// </summary>
        /// <param name="nodes"></param>
        public Cluster(List<double[]> nodes)
        {
            // Checking Validity Of Nodes
            this._dimensions = nodes[0].Length;
            this._clusterSum = new double[this._dimensions];

            // Every node must have the same length as the first. An empty list already throws when
            // nodes[0] is read.
            foreach (double[] node in nodes)
            {
                if (node.Length != this._dimensions)
                {
                    throw new Exception("Invalid Node Dimension");
                }

                for (int iLoopCounter = 0; iLoopCounter < this._dimensions; iLoopCounter++)
                {
                    this._clusterSum[iLoopCounter] = this._clusterSum[iLoopCounter] + node[iLoopCounter];
                }
            }

            this._nodes = nodes;
        }

        /// <summary>
        /// Gets the centroid of the cluster.
        /// </summary>
        /// <returns>Returns a double[] array of the centroid. The dimension is the same as the elements in the cluster.</returns>
        public double[] GetCentroid()
        {
            // Divides the running per-dimension sums by the node count. For example, nodes (1,2)
            // and (3,6) sum to (4,8), giving a centroid of (2,4).
            double[] centroid = new double[this._dimensions];

            for (int iLoopCounter = 0; iLoopCounter < this._dimensions; iLoopCounter++)
            {
                centroid[iLoopCounter] = (this._clusterSum[iLoopCounter] / this._nodes.Count);
            }

            return centroid;
        }

        /// <summary>
        /// To Add A Node To The Cluster.
        /// </summary>
        /// <param name="data">Node As Array (Multidimensional).</param>
        public void AddNode(double[] data)
        {
            // Zero length is rejected because a dimension count of zero means unset. The first
            // node fixes the dimension for the whole cluster.
            if (data.Length == 0)
            {
                throw new ArgumentException("Data length can't be zero.");
            }

            if (this._dimensions == 0)
            {
                this._dimensions = data.Length;
                this._clusterSum = new double[this._dimensions];
            }

            if (data.Length != this._dimensions)
            {
                throw new Exception("Invalid Node Dimension");
            }

            this._nodes.Add(data);

            // The running sum lets GetCentroid avoid re-adding every node.
            for (int iLoopCounter = 0; iLoopCounter < data.Length; iLoopCounter++)
            {

                this._clusterSum[iLoopCounter] = this._clusterSum[iLoopCounter] + data[iLoopCounter]; // to express in calculation of centroid                       
            }
        }
    }
}
