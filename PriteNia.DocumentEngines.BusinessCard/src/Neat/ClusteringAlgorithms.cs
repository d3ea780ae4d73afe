using System;
using System.Collections.Generic;
 
namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	/// Abstract base class for clustering algorithms.
	/// </summary>
	internal abstract class ClusteringAlgorithmBase
	{
		/// <summary>
		/// Clusters the dataset and returns the resulting clusters.
		/// </summary>
		public abstract List<Cluster> ClusterDataSet(Matrix data);

		/// <summary>
		/// Calculates the euclidean distance between 2 nodes of same dimensions.
		/// </summary>
		/// <param name="X">The first node to evaluate.</param>
		/// <param name="Y">The second node to evaluate.</param>
		/// <returns>Euclidean distance between X and Y.</returns>
		protected double EuclideanDistance(double[] X, double[] Y)
		{
			int dimensions = 0;
			double euclideanDist = 0.0;
			double sum = 0.0;

			// GetUpperBound(0) is Length - 1, so this compares lengths; a mismatch throws before
			// any coordinate is read.
			if (X.GetUpperBound(0) != Y.GetUpperBound(0))
			{
				throw new ArgumentException(
					"the number of elements in X must match the number of elements in Y");
			}

			dimensions = X.Length;
			
			for (int i = 0; i < dimensions; i++)
			{
				// Each term is the squared difference per axis, e.g. (0,0) to (3,4) sums 9 + 16 =
				// 25, giving a distance of 5.
				sum = sum + System.Math.Pow(System.Math.Abs(X[i] - Y[i]), 2);
			}

			euclideanDist = System.Math.Sqrt(sum);

			return euclideanDist;
		}

		/// <summary>
		/// Calculates the Manhattan distance between 2 nodes of same dimensions.
		/// </summary>
		protected double ManhattanDistance(double[] X, double[] Y)
		{
			int dimensions = 0;
			double mhDist = 0.0;
			double sum = 0.0;

			if (X.GetUpperBound(0) != Y.GetUpperBound(0))
			{
				throw new ArgumentException(
					"the number of elements in X must match the number of elements in Y");
			}

			dimensions = X.Length;

			for (int i = 0; i < dimensions; i++)
			{
				// Sum of absolute differences per axis, e.g. (0,0) to (3,4) gives 7.
				sum = sum + System.Math.Abs(X[i] - Y[i]);
			}

			mhDist = sum;

			return mhDist;
		}
	}

	/// <summary>
	/// Quality threshold algorithm.
	/// </summary>
	internal class QT : ClusteringAlgorithmBase
	{
		private double _maxDiameter = 0;
		
		/// <summary>
		/// Initializes a new instance of the <see cref="QT"/> class.
		/// </summary>
		/// <param name="MaxDiameter">The maximum diameter of any cluster.</param>
		public QT(double MaxDiameter)
		{
			// Only diameters in (0, 1] are accepted, so the input coordinates are expected to be
			// on a comparable small scale.
			if (MaxDiameter <= 0 || MaxDiameter > 1)
			{
				throw new Exception("Invalid Input Parameter");
			}
			this._maxDiameter = MaxDiameter;
		}

		/// <summary>
		/// Clusters the dataset and returns the resulting clusters.
		/// </summary>
		public override List<Cluster> ClusterDataSet(Matrix data)
		{
			List<double[]> nodes = new List<double[]>();
			// Copies the rows into a working list so that removing clustered nodes leaves
			// data.Data untouched.
			foreach (double[] d in data.Data)
			{
				nodes.Add(d);
			}
			
			List<Cluster> finalCluster = new List<Cluster>();
			Cluster newCluster;
			double[] currNode;
			int closestNode;

			// Each pass seeds a cluster with the first remaining node, so every node lands in
			// exactly one cluster and the order of data.Data decides the result.
			while (nodes.Count > 0)
			{
				currNode = nodes[0];
				newCluster = new Cluster();
				newCluster.AddNode(currNode);
				// The seed is removed before the search so findClosestNode never returns the seed
				// itself.
				nodes.RemoveAt(0);

				while (nodes.Count > 0)
				{
					
					// Distance is measured from the seed, not from the growing centroid; the
					// centroid is only checked afterwards.
					closestNode = findClosestNode(currNode, nodes);

					// Half the diameter acts as a radius; with MaxDiameter 0.4 a node joins only
					// if within 0.2 of the seed.
					if (EuclideanDistance(currNode, nodes[closestNode]) <= _maxDiameter / 2)
					{						
						newCluster.AddNode(nodes[closestNode]);

						// Adding a node shifts the centroid, so every member is rechecked against
						// the new centroid.
						if (!isValidCluster(newCluster))
						{
							// The cluster is rebuilt from the earlier members only, so the rejected
							// node is left out of both Nodes and the cluster sum.
							Cluster rebuiltCluster = new Cluster();
							for (int i = 0; i < newCluster.Nodes.Count - 1; i++)
							{
								rebuiltCluster.AddNode(newCluster.Nodes[i]);
							}
							newCluster = rebuiltCluster;
							// Growth stops at the first rejection; the remaining nodes seed later
							// clusters.
							break;
						}
						nodes.RemoveAt(closestNode); 
					}
					else
					{
						break;
					}
					
				}

				// A cluster always holds at least its seed, so isolated points become single-node
				// clusters.
				finalCluster.Add(newCluster);
			}

			return finalCluster;
		}
		
		/// <summary>
		/// Locates the closest node in the cluster to a given input node.
		/// </summary>
		/// <param name="input">The input node.</param>
		/// <param name="nodes">The list of nodes.</param>
		/// <returns>Index of the closest node.</returns>
		private int findClosestNode(double[] input, List<double[]> nodes)
		{
			int count = nodes.Count;
			int closestNode = 0;
			double value = 0.0;
			// double.MinValue serves as the "no candidate yet" marker; a real distance is never
			// negative, so the first node always wins.
			double currClosest = double.MinValue;
			for (int i = 0; i < count; i++)
			{
				value = EuclideanDistance(input, nodes[i]);
				// Strict less-than keeps the earliest index on ties.
				if (value < currClosest || currClosest == double.MinValue)
				{
					closestNode = i;
					currClosest = value;
				}
			}
			return closestNode;
		}

		/// <summary>
		/// Determines if the input cluster has valid node values.
		/// </summary>
		/// <param name="cluster">The cluster to evaluate.</param>
		/// <returns>TRUE if so; FALSE otherwise.</returns>
		private bool isValidCluster(Cluster cluster)
		{
			foreach (double[] d in cluster.Nodes)
			{
				if (EuclideanDistance(d, cluster.GetCentroid()) > _maxDiameter / 2)
				{
					return false;
				}
			}
			return true;
		}
	}
}
