using System.Collections;
using System.Collections.Generic;
using com.elmeren.utilities;
using Xunit;

namespace Printing.Tests
{
    /// <summary>
    /// The grouping the receipt reports, tax forms and cover pages rest on.
    /// </summary>
    public class RuleTests
    {
        private static readonly ArrayList Rows = new ArrayList
        {
            new object[] { "Zed", "Meals", 10m },
            new object[] { "Acme", "Lodging", 100m },
            new object[] { "Acme", "Meals", 7.5m },
            new object[] { "Acme", null, "n/a" },
            new object[] { "Zed", "Meals", 2.25m }
        };

        [Fact]
        public void GroupsNestInTheSortedOrderAndAddUpTheirAmounts()
        {
            var grouping = new ccDataGrouping(Rows, new List<int> { 0, 1 }, new List<int> { 0, 1 }, new List<bool> { false, true },
                new Dictionary<string, int> { { "Amount", 2 } });

            // descending by the first field, then ascending (missing values first) by the second
            Assert.Equal(new[] { "Zed", "Acme" }, Titles(grouping.Groups));
            var acme = (ccDataGrouping)grouping.Groups[1];
            Assert.Equal(new[] { "", "Lodging", "Meals" }, Titles(acme.Groups));
            // a value that is no number adds nothing; a field that is not summed totals 0
            Assert.Equal(107.5m, acme.GetTotal("Amount"));
            Assert.Equal(119.75m, grouping.GetTotal("Amount"));
            Assert.Equal(0m, grouping.GetTotal("Vendor"));
            Assert.Equal(2, ((ccDataGrouping)((ccDataGrouping)grouping.Groups[0]).Groups[0]).Records.Count);
        }

        [Fact]
        public void WithoutSortFieldsTheGroupsGoByTitle()
        {
            var grouping = new ccDataGrouping(Rows, new List<int> { 1 }, new Dictionary<string, int> { { "TotalAmount", 2 } });
            Assert.Equal(new[] { "", "Lodging", "Meals" }, Titles(grouping.Groups));
            Assert.Equal(19.75m, ((ccDataGrouping)grouping.Groups[2]).GetTotal("TotalAmount"));
        }

        private static string[] Titles(ArrayList groups)
        {
            var titles = new List<string>();
            foreach (ccDataGrouping group in groups)
                titles.Add(group.GroupTitle);
            return titles.ToArray();
        }
    }
}
