/*
 * Holds tax category records with per-year line info and tips, plus a comparer that orders
 * categories by Id from highest to lowest.
 */
using System;
using System.Collections.Generic;

namespace PeltaBex.SynoNix.TaxUpdate
{
    class TaxCategory
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int TaxFormId { get; set; }
        public int TxfId { get; set; }
        public int TxfFormatId { get; set; }
        public int ExportSign { get; set; }
        public IDictionary<int, TaxCategoryYearSpecificInfo> YearSpecificInfo { get; set; }
        public IList<string> PreviousNames { get; set; }
    }

    class TaxCategorySystemIdComparer : IComparer<TaxCategory>
    {
        public int Compare(TaxCategory x, TaxCategory y)
        {
            // Negating CompareTo reverses the order: for Ids 3 and 7, 3.CompareTo(7) is negative,
            // which becomes positive here, so 7 sorts first.
            return x.Id.CompareTo(y.Id) * -1;
        }
    }

    class TaxCategoryYearSpecificInfo
    {
        public int TaxCategoryId { get; set; }
        public int Year { get; set; }
        public string LineInfo { get; set; }
        public string Tip { get; set; }
    }
}
