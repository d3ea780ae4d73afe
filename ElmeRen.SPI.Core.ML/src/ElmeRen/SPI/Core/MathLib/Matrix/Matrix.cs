using System;

namespace ElmeRen.SPI.Core.MathLib.Matrix
{
	/// <summary>
	/// A rows x columns matrix of doubles, kept as one array per row.
	/// </summary>
	[Serializable]
	public class Matrix
	{
		private double[][] _data;
		private int _rows;
		private int _columns;

		/// <summary>
		/// Constructs a matrix of zeros.
		/// </summary>
		public Matrix(int rows, int columns)
		{
			_rows = rows;
			_columns = columns;
			_data = new double[rows][];
			for (int i = 0; i < rows; i++)
			{
				_data[i] = new double[columns];
			}
		}

		/// <summary>
		/// The rows of the matrix; each row is a node for the clustering algorithms.
		/// </summary>
		public double[][] Data
		{
			get { return _data; }
		}

		public int RowDimension
		{
			get { return _rows; }
		}

		public int ColumnDimension
		{
			get { return _columns; }
		}

		public double GetElement(int row, int column)
		{
			return _data[row][column];
		}

		public void SetElement(int row, int column, double value)
		{
			_data[row][column] = value;
		}
	}
}
