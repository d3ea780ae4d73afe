/*
 * Holds a parsed tax data set: a version plus forms keyed by form id, each holding categories
 * keyed by category id. It can list every category in one sorted list. It also builds every name a
 * category may be known by, joining an abbreviated form prefix to the current and previous
 * category names, and optionally the same names under form 0's plain name.
 */
using System;
using System.Collections.Generic;

namespace PeltaBex.SynoNix.TaxUpdate
{
    internal class TaxDataSet
    {
        public TaxDataSet()
        {
            Version = TaxDataFileInfo.NoVersion;
            Forms = new Dictionary<int, TaxForm>();
        }

        public Version Version { get; set; }

        public IDictionary<int, TaxForm> Forms { get; set; }

        /// <summary>
        /// Flattens the categories of every form into one list and orders it with
        /// TaxCategorySystemIdComparer. List.Sort is unstable, so entries the comparer ranks equal
        /// may come out in any order.
        /// </summary>
        public IList<TaxCategory> GetAllTaxCategoriesOrderedById()
        {
            var taxCategories = new List<TaxCategory>();

            foreach (TaxForm taxForm in Forms.Values)
            {
                foreach (TaxCategory taxCategory in taxForm.Categories.Values)
                {
                    taxCategories.Add(taxCategory);
                }
            }

            taxCategories.Sort(new TaxCategorySystemIdComparer());

            return taxCategories;
        }

        public List<string> GetUniqueNamesForCategory(
            TaxCategory category, bool includePossibilitiesFromBadImport)
        {
            // Throws KeyNotFoundException when the category's form is not in Forms.
            TaxForm taxForm = Forms[category.TaxFormId];

            var knownUniqueNames = new List<string>
            {
                BuildUniqueName(taxForm, category.Name, category.YearSpecificInfo)
            };

            foreach (string previousName in category.PreviousNames)
            {
                knownUniqueNames.Add(
                    BuildUniqueName(taxForm, previousName, category.YearSpecificInfo));
            }

            // Example: form 5 named "Schedule C", category "Ads" with previous name "Adverts",
            // flag true. This gives "Sch. C::Ads" and "Sch. C::Adverts", then form 0's name joined
            // to "::Ads" and "::Adverts". Form 0 must then exist or the lookup throws.
            bool hasDealWithBadImporData = (taxForm.Id != 0);
            if (hasDealWithBadImporData)
            {
                if (includePossibilitiesFromBadImport)
                {
                    knownUniqueNames.Add(
                        BuildBadImportName(category.Name));

                    foreach (string previousName in category.PreviousNames)
                    {
                        knownUniqueNames.Add(
                            BuildBadImportName(previousName));
                    }
                }
            }

            return knownUniqueNames;
        }

        private string BuildBadImportName(string categoryName)
        {
            return Forms[0].Name + "::" + categoryName;
        }

        private static string BuildUniqueName(TaxForm form, 
            string categoryName, 
            IDictionary<int, TaxCategoryYearSpecificInfo> yearlyInfo)
        {
            return GetFormPrefix(form, yearlyInfo) + "::" + categoryName;
        }

        private static string GetFormPrefix(TaxForm form, 
            IDictionary<int, TaxCategoryYearSpecificInfo> yearlyInfo)
        {
            string prefix = form.Name;

            //if isn't deal with bad import data
            if (form.Id != 0)
            {
                // Replace is case-sensitive and changes every occurrence. Form 0 keeps its name
                // untouched.
                prefix = prefix.Replace("Schedule", "Sch.");
                prefix = prefix.Replace("Form", "Frm.");
            }
            // Only a category whose yearly info holds just the 2005 key gets the suffix, e.g.
            // "Frm. 8829 (not used)".
            if (yearlyInfo.Count == 1 && yearlyInfo.ContainsKey(2005))
            {
                prefix += " (not used)";
            }

            return prefix;
        }
    }
}
