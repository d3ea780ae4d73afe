using System;

namespace PriteNia.DocumentEngines.BusinessCard.Neat
{
	/// <summary>
	/// Clusters are an object representation of logical groups.
	/// </summary>
	[Serializable()]
	internal class Cluster
	{
		private System.Collections.Generic.List<double[]> _nodes;
		private double[] _clusterSum;
		private int _dimensions;

		/// <summary>
		/// Initializes a new instance of the <see cref="Cluster"/> class.
		/// </summary>
		public Cluster()
		{
			_nodes = new System.Collections.Generic.List<double[]>();
			_dimensions = 0;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Cluster"/> class.
		///  <exception> <cref>System.Exception</cref>
		///		<c>System.Exception</c>
		///		<para>an exception is thrown when [any node is not the specified dimensional space].</para>
		///  </exception>
		/// </summary>
		public Cluster(System.Collections.Generic.List<double[]> nodes)
		{
			// Reads nodes[0] first, so an empty list throws before the dimension check.
			this._dimensions = nodes[0].Length;
			this._clusterSum = new double[this._dimensions];
			foreach (double[] node in nodes)
			{
				if (node.Length != this._dimensions)
				{
					throw new Exception("Invalid Node Dimension");
				}
				for (int i = 0; i < node.Length; i++)
				{
					this._clusterSum[i] = this._clusterSum[i] + node[i];
				}
			}
			// Stores the caller's list; the cluster sum holds the total of its nodes.
			this._nodes = nodes;
		}

		/// <summary>
		/// Gets the cluster sum.
		/// </summary>
		/// <value>The cluster sum.</value>
		public double[] ClusterSum
		{
			get
			{
				return this._clusterSum;
			}
		}

		/// <summary>
		/// Gets the nodes of the cluster.
		/// </summary>
		/// <value>The nodes.</value>
		public System.Collections.Generic.List<double[]> Nodes
		{
			get
			{
				return this._nodes;
			}
		}
		
		/// <summary>
		/// Returns the centroid of the cluster.
		/// </summary>
		/// <returns>A double array representing the centroid coordinates.</returns>
		public double[] GetCentroid()
		{
			double[] result = new double[this._dimensions];
			for (int i = 0; i < this._dimensions; i++)
			{
				// Averages the running sum, e.g. nodes (1,2) and (3,4) give sum (4,6) and centroid
				// (2,3); with no nodes the count is zero.
				result[i] = this._clusterSum[i] / this._nodes.Count;
			}
			return result;
		}
		
		/// <summary>
		/// Adds the specified node to the cluster.
		/// </summary>
		/// <param name="data">The node.</param>
		public void AddNode(double[] data)
		{
			if (data.Length == 0)
			{
				throw new ArgumentException("Data length can't be zero.");
			}
			// Dimension zero means no node yet, so the first node fixes the dimension and
			// allocates the sum.
			if (this._dimensions == 0)
			{
				this._dimensions = data.Length;
				this._clusterSum = new double[this._dimensions];
			}
			// Every later node must match the dimension set by the first one.
			if (data.Length != this._dimensions)
			{
				throw new Exception("Invalid Node Dimension");
			}
			this._nodes.Add(data);
			for (int i = 0; i < data.Length; i++)
			{
				this._clusterSum[i] = this._clusterSum[i] + data[i];
			}
		}
	}
}
