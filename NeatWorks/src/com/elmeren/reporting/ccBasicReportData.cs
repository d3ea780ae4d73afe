using com.elmeren.utilities.interfaces;

namespace com.elmeren.reporting
{
    /// <summary>
    /// One row of a basic report: one value per report field, in field order.
    /// </summary>
    internal class ccBasicReportData : IGroupable
    {
        private readonly object[] _aoData;

        public ccBasicReportData(object[] aoData)
        {
            _aoData = aoData;
        }

        public object[] Data
        {
            get { return _aoData; }
        }

        public object[] GetDataAsObjectArray()
        {
            return _aoData;
        }
    }
}
