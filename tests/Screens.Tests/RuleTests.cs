/*
 * Checks the rules under the contact and expense screens through their own entry points. Criteria
 * are fed to the SQL factory and only the WHERE part of the statement is compared. Descriptors are
 * sorted both with their sorter and with their own CompareTo. The grid editors' private Validating
 * handlers are called by reflection with a fresh CancelEventArgs. The last test opens the expense
 * report manager screen through App.Instance and does all its work inside Run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using com.elmeren.database.sql;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.utilities;
using DevExpress.XtraEditors;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// The rules under the screens: the SQL the find panel builds from its criteria, the grid
    /// descriptor order, and the amount and date checks of the grid editors.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Builds a contact descriptor in which only the field, the table and the column order
        /// vary. Every other constructor argument is fixed, so the tests differ only in what these
        /// three give the SQL and the sort.
        /// </summary>
        private static ccGridDescriptor Descriptor(string field, string table, short order)
        {
            return new ccGridDescriptor(enumObjectTypes.Contact, null, 1, field, table, "", true, 10, 0, 0, true, 0, null, null, 50, order, true, true, false, null);
        }

        /// <summary>
        /// Packs a comparator and its values into a criterion for the standard find query. The
        /// params array becomes the ValueList, so a between criterion passes two values and an
        /// is-null criterion passes none.
        /// </summary>
        private static ccSearchConditionCriteria Criteria(ccGridDescriptor descriptor, string comparator, params object[] values)
        {
            return new ccSearchConditionCriteria
                       {
                           Descriptor = descriptor,
                           Comparator = comparator,
                           ValueList = new ArrayList(values),
                           DBOperations = enumDBOperations.DBPStandardFindQuery
                       };
        }

        /// <summary>
        /// Runs the criteria through getSQLSelectStatement with a one-column select list and
        /// returns the text from the first WHERE on, so the assertions see only the conditions. If
        /// the statement held no WHERE, IndexOf would give -1 and Substring would throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static string Where(params ccSearchConditionCriteria[] criteria)
        {
            var table = new ccMultiValueHashTable();
            foreach (var c in criteria)
            {
                table.Add(c.Descriptor, c);
            }
            var fields = new ArrayList { Descriptor("FirstName", "CompleteContactView", 0) };
            string sql = ccSQLFactory.getSQLSelectStatement(fields, table, null, true, true);
            return sql.Substring(sql.IndexOf("WHERE", StringComparison.OrdinalIgnoreCase));
        }

        [Fact]
        public void FindPanelCriteriaBecomeWhereConditions()
        {
            var lastName = Descriptor("LastName", "CompleteContactView", 0);
            var created = Descriptor("DateCreated", "CompleteContactView", 1);

            // starts with / contains wrap the value in wildcards; a quote in the value is escaped
            Assert.Contains("CompleteContactView.LastName LIKE 'Sm%'", Where(Criteria(lastName, ccSQLFactory.sSTARTS_WITH, "Sm")));
            // The quote inside the value is doubled, and contains puts a percent sign on both
            // sides, while starts with above puts one only at the end.
            Assert.Contains("LIKE '%O''Br%'", Where(Criteria(lastName, ccSQLFactory.sCONTAINS, "O'Br")));

            // a date range compares the day of the column
            string between = Where(Criteria(created, ccSQLFactory.sBETWEEN, new DateTime(2024, 1, 2), new DateTime(2024, 3, 4)));
            // Both bounds appear as month/day/year text without leading zeros, joined by a
            // lower-case and, so this check matches the exact text.
            Assert.Contains("CONVERT(DateTime, CONVERT(VARCHAR(10), CompleteContactView.DateCreated, 101)) BETWEEN CONVERT(DateTime, '1/2/2024') and CONVERT(DateTime, '3/4/2024')", between);

            // two conditions are both required
            string both = Where(Criteria(lastName, ccSQLFactory.sEQUAL, "Smith"), Criteria(created, ccSQLFactory.sIS_NULL));
            Assert.Contains("CompleteContactView.LastName = 'Smith'", both);
            Assert.Contains("CompleteContactView.DateCreated IS NULL", both);
            // The joiner is checked after ToUpperInvariant, so it passes whichever case the
            // factory writes it in.
            Assert.Contains(" AND ", both.ToUpperInvariant());
        }

        [Fact]
        public void ListCriteriaWithTheEmptyItemAlsoFindRowsWithoutAValue()
        {
            var category = Descriptor("ExpenseCategoryId", "FinancialDocLineItem", 0);
            // The list mixes two ids with ccID.NULL_GUID_ID. The factory is expected to leave that
            // entry out of the IN list and add a separate IS NULL test for the column, so rows
            // without a category match too.
            string where = Where(Criteria(category, ccSQLFactory.sIN, 3, 5, ccID.NULL_GUID_ID));
            Assert.Contains("FinancialDocLineItem.ExpenseCategoryId IN (3, 5)", where);
            Assert.Contains("FinancialDocLineItem.ExpenseCategoryId IS NULL", where);
        }

        [Fact]
        public void GridDescriptorsSortByColumnOrderEitherWayWithNullsFirst()
        {
            var a = Descriptor("A", "T", 2);
            var b = Descriptor("B", "T", 0);
            var c = Descriptor("C", "T", 1);

            // The null entry tests the sorter's null handling: with true it comes before every
            // descriptor, with false after all of them, and the rest follow their order values 0,
            // 1, 2 or 2, 1, 0.
            var list = new ArrayList { a, null, b, c };
            list.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_ORDER, true));
            Assert.Equal(new object[] { null, b, c, a }, list.ToArray());

            list.Sort(new ccGridDescriptor.ccGridDescriptorSorter(enumGridDescriptor_SortTypes.BY_ORDER, false));
            Assert.Equal(new object[] { a, c, b, null }, list.ToArray());

            // the descriptors' own order follows the shared sort type
            ccGridDescriptor.setSortType(enumGridDescriptor_SortTypes.BY_ORDER);
            var plain = new ArrayList { a, b, c };
            // ArrayList.Sort without a comparer uses each descriptor's CompareTo, which after
            // setSortType(BY_ORDER) gives b (0), c (1), a (2), the same as the ascending sorter.
            plain.Sort();
            Assert.Equal(new object[] { b, c, a }, plain.ToArray());
            // CompareTo accepts only another descriptor; any other object is refused with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => a.CompareTo("A"));
        }

        private static void Validate(string handler, Control editor)
        {
            // Finds the private static handler on FieldMapper by name and calls it as the
            // Validating event would, with the editor as sender. A wrong name makes GetMethod
            // return null and the call fail with NullReferenceException. An exception inside the
            // handler arrives wrapped in TargetInvocationException.
            typeof(FieldMapper).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Static)
                               .Invoke(null, new object[] { editor, new CancelEventArgs() });
        }

        [Fact]
        public void AmountAndDateEditorsClearValuesOutOfRange()
        {
            // An amount too large for the editor is replaced with 0 rather than refused, so the
            // same CalcEdit can be reused for the next case.
            var amount = new CalcEdit { Text = "123456789" };
            Validate("calcEdit_Validating", amount);
            Assert.Equal("0", amount.Text);

            // An empty text also becomes 0, while an amount in range keeps its text as typed,
            // trailing zero included.
            amount.Text = "";
            Validate("calcEdit_Validating", amount);
            Assert.Equal("0", amount.Text);

            amount.Text = "12.50";
            Validate("calcEdit_Validating", amount);
            Assert.Equal("12.50", amount.Text);

            var date = new DateEdit { Text = "not a date" };
            Validate("dateEdit_Validating", date);
            Assert.True(string.IsNullOrEmpty(date.Text));

            // A date more than a hundred years ahead is cleared just like text that is not a date.
            // Today's date, built in the same short format, is kept unchanged.
            date.Text = DateTime.Now.AddYears(101).ToShortDateString();
            Validate("dateEdit_Validating", date);
            Assert.True(string.IsNullOrEmpty(date.Text));

            string today = DateTime.Now.ToShortDateString();
            date.Text = today;
            Validate("dateEdit_Validating", date);
            Assert.Equal(today, date.Text);
        }

        [Fact]
        public void AnOverrideListShowsOneMissingDataEntryHoweverOftenTheListIsSet()
        {
            // The screen is registered before Run, and the list and the control are only created
            // inside Run.
            App.Instance.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            App.Instance.Run(() =>
            {
                ArrayList categories = com.elmeren.state.ccObjectManager.getListManager().getList(enumObjectTypes.ExpenseCategoryId).SortedItems;
                int count = categories.Count;
                var box = new com.elmeren.gui.controls.ccCheckedListBox { ListOverride = categories };
                ccGridDescriptor descriptor = Descriptor("ExpenseCategoryId", "ElRec", 1);
                // setList is called twice with the same descriptor and an empty list. This shows
                // that repeating it neither grows the shared override list, whose count is checked
                // next, nor adds a second missing-data entry.
                box.setList(descriptor, new ArrayList());
                box.setList(descriptor, new ArrayList());
                Assert.Equal(count, categories.Count);
                int missing = 0;
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in box.Items)
                {
                    // Entries are counted by their ItemValue text; exactly one may carry the
                    // missing-data value.
                    if (((ccListItem)item.Value).ItemValue == "MISSING DATA") missing++;
                }
                Assert.Equal(1, missing);
            });
        }
    }
}
