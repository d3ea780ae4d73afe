using System;

namespace ElmeRen.SPI.Core.ML.Exceptions
{
	/// <summary>
	/// This exception is thrown when the nodes/vectors defined have differing number of
	/// elements i.e. different dimension
	/// </summary>
	internal class NodeDimensionException : ApplicationException
	{
		/// <summary>
		/// No message is carried. It is thrown when a node's length differs from the cluster's
		/// dimension.
		/// </summary>
		public NodeDimensionException() : base()
		{

		}
	}

}
