namespace PriteNia.DocumentEngines.Receipt
{
    /// <summary>
    /// A data set for the clustering algorithms: one row (node) per array.
    /// </summary>
    internal class Matrix
    {
        private readonly double[][] m_data;

        public Matrix(double[][] data)
        {
            m_data = data;
        }

        /// <summary>
        /// The rows of the data set, as given.
        /// </summary>
        public double[][] Data
        {
            get { return m_data; }
        }
    }
}
