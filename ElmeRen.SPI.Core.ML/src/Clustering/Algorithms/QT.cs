using System.Collections.Generic;
using ElmeRen.SPI.Core.MathLib.Matrix;
using ElmeRen.SPI.Core.ML.Exceptions;

namespace ElmeRen.SPI.Core.ML.Clustering.Algorithms
{
    /// <summary>
    /// Quality Threhold Clustering.
    /// </summary>
    /// <remarks>
    /// <para> Quality Threshold Clustering (QT-clustering) applies a complete-link clustering
    /// procedure and constrains the diameter of each resulting cluster to be less
    /// than a user-specified value.</para>
    /// </remarks>
    public class QT : ClusteringAlgorithmBase
    {
        /// <summary>
        /// Maximum diameter a cluster size can grow upto before termination.
        /// </summary>
        private double _maxDiameter;

        /// <summary>
        /// Construct QT algorithm with max diameter.
        /// </summary>
        /// <param name="MaxDiameter">Max diameter a cluster is allowed to grow.</param>
        public QT(double MaxDiameter)
        {
            // Only diameters in (0, 1] are accepted. Zero, negatives and anything above 1 throw
            // InvalidInputException.
            if (MaxDiameter <= 0 || MaxDiameter > 1)
                throw new ElmeRen.SPI.Core.ML.Exceptions.InvalidInputException();
            
            this._maxDiameter = MaxDiameter;
        }
        

        /// <summary>
        /// Cluster the given data set.
        /// </summary>
        /// <param name="data">Dataset</param>
        /// <returns>Returns clusters.</returns>
        public override List<Cluster> ClusterDataSet(Matrix data)
        {
            // copy data to list because we are modifying the original data.
            List<double[]> nodes = new List<double[]>();
            // Removing entries below shrinks only this list. The arrays added are the same
            // references that were enumerated and are not copied.
            foreach (double[] v in data.Data)
            {
                nodes.Add(v);
            }

            List<Cluster> listClusters = new List<Cluster>();

            // Each pass seeds a new cluster with the first remaining node, so every node ends in
            // exactly one cluster and the loop stops once all are placed.
            while (nodes.Count > 0)
            {
                double[] currentNode = nodes[0];
                Cluster cluster = new Cluster();

                //add 0th node
                cluster.AddNode(currentNode);
                nodes.RemoveAt(0);

                while (nodes.Count > 0)
                {
                    // Distances are always taken from the seed node, not from the moving centroid,
                    // and nodes holds at least one entry here.
                    int index = findClosestNode(currentNode,nodes);
                    // A candidate must lie within the radius, half the diameter, of the seed. For
                    // example, a MaxDiameter of 0.5 admits nodes up to 0.25 away.
                    if (this.EuclideanDistance(currentNode,nodes[index]) <= this._maxDiameter / 2)
                    {
                        cluster.AddNode(nodes[index]);
                        // Adding a node shifts the centroid, so every member is rechecked against
                        // the radius from the new centroid.
                        if (!isValidCluster(cluster))
                        {
                            // This undoes AddNode in both places so ClusterSum matches Nodes
                            // again. The rejected node stays in nodes and can seed or join a later
                            // cluster.
                            cluster.Nodes.RemoveAt(cluster.Nodes.Count - 1);
                            for (int j = 0; j < nodes[index].Length; j++)
                                cluster.ClusterSum[j] -= nodes[index][j];
                            // Growth stops at the first rejection, even if farther nodes might
                            // still fit.
                            break;
                        }
                        else
                        {
                            // A node leaves the pool only after the cluster accepts it.
                            nodes.RemoveAt(index);
                        }
                    }
                    else
                        break;
                }

                listClusters.Add(cluster);
            }
            
            return listClusters;
        }//end of ClusterDataSet

        /// <summary>
        /// Find the closest node to input from given nodes.
        /// </summary>
        /// <param name="input">Input node.</param>
        /// <param name="nodes">List of nodes.</param>
        /// <returns>Closest node index.</returns>
        private int findClosestNode(double[] input, List<double[]> nodes)
        {
            int noNodes = nodes.Count;
            int minIndex = 0;
            double dist = 0;
            // MinValue marks "no distance yet", so the first node is always taken. Ties keep the
            // earliest index.
            double minDist = double.MinValue;
            for (int i = 0; i < noNodes; i++)
            {
                dist = this.EuclideanDistance(input, nodes[i]);
                
                if (dist < minDist || minDist == double.MinValue)
                {
                    minIndex = i;
                    minDist = dist;
                }
            }
            return minIndex;
        }//end of findClosestNode

        /// <summary>
        /// Check whether the cluster is valid.
        /// a cluster is valid if all points are less than maxdiameter.
        /// </summary>
        /// <param name="cluster">Cluster to check for validity.</param>
        /// <returns>True if cluster is valid. Else false.</returns>
        private bool isValidCluster(Cluster cluster)
        {
            foreach (double[] node in cluster.Nodes)
            {
                // Validity is measured from the centroid, not pairwise, so every member must lie
                // within half the diameter of it.
                if (this.EuclideanDistance(node, cluster.GetCentroid()) > this._maxDiameter/2)
                    return false;
            }

            return true;
        }//end of isValidCluster
    }//end of QT
}
