using System;
using System.Collections;
using System.Collections.Generic;
using com.elmeren.utilities.interfaces;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Groups records by one or more of their fields, nesting one level per group field, and adds
    /// up named numeric fields over each group. A record is an object[] or an IGroupable giving one;
    /// fields are addressed by their index in that array.
    /// </summary>
    internal class ccDataGrouping
    {
        #region Variables
        private readonly string _sGroupTitle;
        private readonly ArrayList _alRecords;
        private readonly ArrayList _alGroups = new ArrayList();
        private readonly Dictionary<string, int> _dicSumFieldIndexByName;
        #endregion

        #region Constructors
        /// <summary>
        /// Groups the records in the order their group values first appear, each level sorted by
        /// its title.
        /// </summary>
        public ccDataGrouping(ICollection aoRecords, List<int> lstGroupByFieldIndex, Dictionary<string, int> dicSumFieldIndexByName)
            : this(aoRecords, lstGroupByFieldIndex, null, null, dicSumFieldIndexByName)
        {
        }

        /// <summary>
        /// Sorts the records by the sort fields (each ascending or descending) and then groups them;
        /// the groups keep the order of the sorted records. Without sort fields the groups of each
        /// level are sorted by their titles.
        /// </summary>
        public ccDataGrouping(ICollection aoRecords, List<int> lstGroupByFieldIndex, List<int> lstSortedFieldIndex,
            List<bool> lstSortedAscending, Dictionary<string, int> dicSumFieldIndexByName)
            : this("", SortRecords(aoRecords, lstSortedFieldIndex, lstSortedAscending), lstGroupByFieldIndex, 0,
                   lstSortedFieldIndex == null || lstSortedFieldIndex.Count == 0, dicSumFieldIndexByName)
        {
        }

        private ccDataGrouping(string sGroupTitle, ArrayList alRecords, List<int> lstGroupByFieldIndex, int iLevel,
            bool bSortGroupsByTitle, Dictionary<string, int> dicSumFieldIndexByName)
        {
            _sGroupTitle = sGroupTitle;
            _alRecords = alRecords;
            _dicSumFieldIndexByName = dicSumFieldIndexByName ?? new Dictionary<string, int>();

            if (lstGroupByFieldIndex == null || iLevel >= lstGroupByFieldIndex.Count)
            {
                return;
            }

            int iFieldIndex = lstGroupByFieldIndex[iLevel];
            List<string> lstTitles = new List<string>();
            Dictionary<string, ArrayList> dicRecordsByTitle = new Dictionary<string, ArrayList>();
            foreach (object oRecord in alRecords)
            {
                string sTitle = GetTitle(GetField(oRecord, iFieldIndex));
                ArrayList alGroupRecords;
                if (!dicRecordsByTitle.TryGetValue(sTitle, out alGroupRecords))
                {
                    alGroupRecords = new ArrayList();
                    dicRecordsByTitle.Add(sTitle, alGroupRecords);
                    lstTitles.Add(sTitle);
                }
                alGroupRecords.Add(oRecord);
            }

            if (bSortGroupsByTitle)
            {
                lstTitles.Sort(StringComparer.CurrentCultureIgnoreCase);
            }

            foreach (string sTitle in lstTitles)
            {
                _alGroups.Add(new ccDataGrouping(sTitle, dicRecordsByTitle[sTitle], lstGroupByFieldIndex, iLevel + 1,
                    bSortGroupsByTitle, _dicSumFieldIndexByName));
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The group's value as text; empty for the top level and for records without a value.
        /// </summary>
        public string GroupTitle
        {
            get { return _sGroupTitle; }
        }

        /// <summary>
        /// The groups of the next level (ccDataGrouping); empty at the last level.
        /// </summary>
        public ArrayList Groups
        {
            get { return _alGroups; }
        }

        /// <summary>
        /// Every record of this group, in sorted order.
        /// </summary>
        public ArrayList Records
        {
            get { return _alRecords; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// The sum of the named field over the group's records; 0 for a name that is not summed.
        /// Values that are not numbers count as 0.
        /// </summary>
        public decimal GetTotal(string sFieldName)
        {
            int iFieldIndex;
            if (!_dicSumFieldIndexByName.TryGetValue(sFieldName, out iFieldIndex))
            {
                return 0m;
            }

            decimal dTotal = 0m;
            foreach (object oRecord in _alRecords)
            {
                object oValue = GetField(oRecord, iFieldIndex);
                if (oValue == null || oValue == DBNull.Value)
                {
                    continue;
                }
                try
                {
                    dTotal += Convert.ToDecimal(oValue);
                }
                catch (FormatException) { }
                catch (InvalidCastException) { }
            }
            return dTotal;
        }

        /// <summary>
        /// The field of a record: an object[] or an IGroupable's object array.
        /// </summary>
        public static object GetField(object oRecord, int iFieldIndex)
        {
            object[] aoData = oRecord as object[];
            if (aoData == null)
            {
                IGroupable oGroupable = oRecord as IGroupable;
                aoData = oGroupable == null ? null : oGroupable.GetDataAsObjectArray();
            }
            return (aoData == null || iFieldIndex < 0 || iFieldIndex >= aoData.Length) ? null : aoData[iFieldIndex];
        }
        #endregion

        #region Private Methods
        private static string GetTitle(object oValue)
        {
            return (oValue == null || oValue == DBNull.Value) ? "" : oValue.ToString();
        }

        private static ArrayList SortRecords(ICollection aoRecords, List<int> lstSortedFieldIndex, List<bool> lstSortedAscending)
        {
            ArrayList alRecords = new ArrayList(aoRecords);
            if (lstSortedFieldIndex == null || lstSortedFieldIndex.Count == 0)
            {
                return alRecords;
            }

            // A stable sort: records that compare equal keep their order.
            List<KeyValuePair<int, object>> lstIndexed = new List<KeyValuePair<int, object>>();
            for (int i = 0; i < alRecords.Count; i++)
            {
                lstIndexed.Add(new KeyValuePair<int, object>(i, alRecords[i]));
            }
            lstIndexed.Sort(delegate(KeyValuePair<int, object> a, KeyValuePair<int, object> b)
            {
                for (int i = 0; i < lstSortedFieldIndex.Count; i++)
                {
                    int iResult = CompareValues(GetField(a.Value, lstSortedFieldIndex[i]), GetField(b.Value, lstSortedFieldIndex[i]));
                    if (iResult != 0)
                    {
                        bool bAscending = lstSortedAscending == null || i >= lstSortedAscending.Count || lstSortedAscending[i];
                        return bAscending ? iResult : -iResult;
                    }
                }
                return a.Key.CompareTo(b.Key);
            });

            ArrayList alSorted = new ArrayList();
            foreach (KeyValuePair<int, object> oPair in lstIndexed)
            {
                alSorted.Add(oPair.Value);
            }
            return alSorted;
        }

        /// <summary>
        /// Missing values come first; values of one comparable type compare as themselves, anything
        /// else as text.
        /// </summary>
        private static int CompareValues(object a, object b)
        {
            bool bNoA = a == null || a == DBNull.Value;
            bool bNoB = b == null || b == DBNull.Value;
            if (bNoA || bNoB)
            {
                return bNoA == bNoB ? 0 : (bNoA ? -1 : 1);
            }
            if (a.GetType() == b.GetType() && a is IComparable)
            {
                return ((IComparable)a).CompareTo(b);
            }
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }
        #endregion
    }
}
