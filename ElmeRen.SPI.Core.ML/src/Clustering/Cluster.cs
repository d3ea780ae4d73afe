using System;
using System.Collections.Generic;
using ElmeRen.SPI.Core.ML.Exceptions;

namespace ElmeRen.SPI.Core.ML.Clustering
{
    /// <summary>
    /// Different Algorithm may need different implementations of cluster. This implementation is what is used by the Default implementations.
    /// Use the algorithm.
    /// </summary>
    [Serializable()]
    public class Cluster
    {
        private List<double[]> _nodes;


        #region properties

        private double[] _clusterSum;

        /// <summary>
        /// Sigma of Nodes (x[r], y[r].....) (X[r],Y[r],...)
        /// </summary>
        public double[] ClusterSum
        {
            // This returns the internal array. Callers that change it, as QT does on rollback,
            // change what GetCentroid computes.
            get { return _clusterSum; }
        }

        /// <summary>
        /// Nodes (V1,V2,V3) where vi is an N dimensional vector.
        /// i.e. Vector of vectors.
        /// </summary>
        public List<double[]> Nodes
        {
            // This is the live list. Removing through it leaves ClusterSum unchanged unless the
            // caller subtracts the node too.
            get { return _nodes; }
        }

        #endregion properties

        #region construction

        /// <summary>
        /// Constructs the cluster.
        /// </summary>
        public Cluster()
        {
            this._nodes = new List<double[]>();
            // A dimension of 0 means "no node yet". ClusterSum stays null until the first AddNode.
            this._dimensions = 0;
        }

        /// <summary>
        /// Construct cluster from given nodes.
        /// </summary>
        /// <param name="nodes">Nodes to construct with.</param>
        public Cluster(List<double[]> nodes)
        {
            // The first node fixes the dimension, so an empty list fails on this index.
            _dimensions = nodes[0].Length;
            this._clusterSum = new double[_dimensions];
            foreach (double[] d in nodes)
            {
                if (d.Length != _dimensions)
                    throw new NodeDimensionException();
                for (int j = 0; j < d.Length; j++)
                    this._clusterSum[j] += d[j];
            }
            // The caller's list is kept by reference. Nodes it adds later appear in Nodes but not
            // in ClusterSum.
            this._nodes = nodes;
        }


        #endregion construction

        private int _dimensions;
        public double[] GetCentroid()
        {
            // With no nodes, _dimensions is 0 and an empty centroid is returned.
            double[] centroid = new double[_dimensions];
            

            for (int i = 0; i < _dimensions; i++)
            {
                // The centroid is the running sum over the count. For example, (1,2) and (3,6) sum
                // to (4,8), giving (2,4).
                centroid[i] = this._clusterSum[i] / this._nodes.Count;
            }

            return centroid;
        }//end of GetCentroid

        /// <summary>
        /// Add a new node to available nodes. Also re-calculates the centroid of the cluster.
        /// </summary>
        /// <param name="data">Node to add.</param>
        public void AddNode(double[] data)
        {
            // A zero length is rejected because a dimension of 0 is reserved to mean unset.
            if (data.Length == 0)
                throw new ArgumentException("Data length can't be zero.");
            // The first node added fixes the dimension for all later nodes.
            if (this._dimensions == 0)
            {
                this._dimensions = data.Length;
                this._clusterSum = new double[_dimensions];
            }
            if (data.Length != this._dimensions)
                throw new NodeDimensionException();

            this._nodes.Add(data);
            for (int j = 0; j < data.Length; j++)
            {
                this._clusterSum[j] += data[j];
            }

            
        }//end of AddNode
    }//end of Cluster
}
