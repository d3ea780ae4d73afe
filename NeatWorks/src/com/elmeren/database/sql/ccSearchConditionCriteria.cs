using System;
using System.Collections;
using com.elmeren.gui.forms;

namespace com.elmeren.database.sql
{
    /// <summary>
    /// One condition of a search: the column (descriptor), the SQL comparison with its "@col" and
    /// "@value" place holders, the values compared with, the kind of query it belongs to and the
    /// text the user is shown for it.
    /// </summary>
    internal class ccSearchConditionCriteria : ICloneable
    {
        private string _sComparator = "";
        private enumDBOperations _eDBOperations = enumDBOperations.DBPStandardFindQuery;
        private ccGridDescriptor _oDescriptor;
        private ArrayList _alValueList = new ArrayList();
        private string _sVisibleSearchCriteria = "";

        public string Comparator
        {
            get { return _sComparator; }
            set { _sComparator = value; }
        }

        public enumDBOperations DBOperations
        {
            get { return _eDBOperations; }
            set { _eDBOperations = value; }
        }

        public ccGridDescriptor Descriptor
        {
            get { return _oDescriptor; }
            set { _oDescriptor = value; }
        }

        public ArrayList ValueList
        {
            get { return _alValueList; }
            set { _alValueList = value ?? new ArrayList(); }
        }

        public string VisibleSearchCriteria
        {
            get { return _sVisibleSearchCriteria; }
            set { _sVisibleSearchCriteria = value; }
        }

        public int getValueCount()
        {
            return _alValueList.Count;
        }

        public void setNextValue(object oValue)
        {
            _alValueList.Add(oValue);
        }

        public object getNextValue(int iIndex)
        {
            return _alValueList[iIndex];
        }

        /// <summary>
        /// A copy with its own value list; the descriptor is shared.
        /// </summary>
        public object Clone()
        {
            ccSearchConditionCriteria oCopy = (ccSearchConditionCriteria)MemberwiseClone();
            oCopy._alValueList = new ArrayList(_alValueList);
            return oCopy;
        }

        public override string ToString()
        {
            return _sVisibleSearchCriteria;
        }
    }
}
