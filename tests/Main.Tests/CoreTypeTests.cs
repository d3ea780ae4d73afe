/*
 * Checks the value rules of the core types: how ccID compares, hashes and converts; how list items
 * sort and match their text; how toolbar buttons are enabled from application state; and how
 * ccSortedHashTable keeps its adding order. Each test builds its objects directly, with no window
 * or database.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using com.elmeren.gui.menus;
using com.elmeren.utilities;
using Xunit;

namespace Main.Tests
{
    /// <summary>
    /// Rules of the core types every part rests on.
    /// </summary>
    public class CoreTypeTests
    {
        [Fact]
        public void IdsAreEqualByValueAndGuidsWithoutRegardToCase()
        {
            Guid guid = Guid.NewGuid();
            // The same GUID in upper and lower case must compare equal and, as the Dictionary
            // lookup shows, must also hash alike.
            ccID upper = new ccID(guid.ToString().ToUpper());
            ccID lower = new ccID(guid.ToString());

            Assert.True(upper.Equals(lower));
            Assert.True(new ArrayList { lower }.Contains(upper));
            Assert.True(new Dictionary<ccID, int> { { lower, 1 } }.ContainsKey(upper));
            // An int ID equals the ID built from its digit string, but not one built from a
            // different number.
            Assert.False(new ccID(12).Equals(new ccID("13")));
            Assert.True(new ccID(12).Equals(new ccID("12")));
        }

        [Fact]
        public void IdsConvertToIntAndGuid()
        {
            Guid guid = Guid.NewGuid();
            Assert.True(new ccID("-865").IsInt());
            Assert.Equal(-865, new ccID("-865").ToInt());
            Assert.False(new ccID(guid.ToString()).IsInt());
            // A GUID ID is not an int, and ToInt returns 0 for it instead of throwing.
            Assert.Equal(0, new ccID(guid.ToString()).ToInt());
            Assert.Equal(guid, new ccID(guid.ToString()).ToGuid());
            // The empty ID gives Guid.Empty and an empty string.
            Assert.Equal(Guid.Empty, ccID.Empty.ToGuid());
            Assert.Equal("", ccID.Empty.ToString());
            // Two IDs built from the same object type are not equal to each other.
            Assert.False(new ccID(enumObjectTypes.GeneralComment).Equals(new ccID(enumObjectTypes.GeneralComment)));
        }

        [Fact]
        public void ListItemsSortLastSelectedFirstThenByText()
        {
            ccListItem visa = new ccListItem(new ccID(3), "Visa");
            ccListItem cash = new ccListItem(new ccID(1), "cash");
            ccListItem check = new ccListItem(new ccID(2), "Check");
            ArrayList items = new ArrayList { visa, check, cash };

            // With no last-selected ID the sort goes by text regardless of case: cash, Check,
            // Visa.
            items.Sort(new ccListItem.ccListItemComparer(null));
            Assert.Equal(new object[] { cash, check, visa }, items.ToArray());

            // Passing ID 3 moves Visa to the front, and the rest keep their text order.
            items.Sort(new ccListItem.ccListItemComparer(new ccID(3)));
            Assert.Equal(new object[] { visa, cash, check }, items.ToArray());
        }

        [Fact]
        public void TaxCategoriesSortByFormThenCategory()
        {
            ccListItem a = new ccListItem(new ccID(1), "Schedule C::Travel");
            ccListItem b = new ccListItem(new ccID(2), "Schedule A::Taxes");
            ccListItem c = new ccListItem(new ccID(3), "Schedule A::Medical");
            ArrayList items = new ArrayList { a, b, c };

            // The form before "::" is compared first, so Schedule A's Medical and Taxes come
            // before Schedule C's Travel, and within Schedule A the category names decide.
            items.Sort(new ccListItem.ccTaxCategoryListItemComparer(null));
            Assert.Equal(new object[] { c, b, a }, items.ToArray());
        }

        [Fact]
        public void ListItemsMatchTextWithoutRegardToCaseOrSpaces()
        {
            ccListItem item = new ccListItem(new ccID(5), "Office Depot");
            // Equals accepts a plain string as well as another item. Case and spaces at either end
            // are ignored, but a prefix alone does not match.
            Assert.True(item.Equals(" office depot"));
            Assert.True(item.Equals(new ccListItem(new ccID(6), "OFFICE DEPOT ")));
            Assert.False(item.Equals("Office"));
        }

        [Fact]
        public void EnablingFollowsTheStateOfEachGroup()
        {
            ToolStripButton delete = new ToolStripButton();
            ToolStripButton email = new ToolStripButton();
            ToolStripButton paste = new ToolStripButton();
            ControlEnablingRules rules = new ControlEnablingRules();
            rules.Enable(delete).When(AppState.Multiple_Doc_Selected_Grid1);
            rules.Enable(email).When(AppState.Doc_Selected_Grid1);
            rules.Enable(paste).When(AppState.PasteRowAvailable);
            ControlEnablingManager manager = new ControlEnablingManager(rules, enumObjectTypes.Contact);

            // After a single selection both delete and email are enabled.
            manager.UpdateToNewState(AppState.Doc_Selected_Grid1);
            Assert.True(delete.Enabled);
            Assert.True(email.Enabled);

            // The paste state is set on its own, before the selection changes to three documents.
            // Delete stays on, email goes off and paste stays off.
            manager.UpdateToNewState(AppState.No_PasteRowAvailable);
            manager.UpdateToNewState(AppState.Multiple_Doc_Selected_Grid1, 3);
            Assert.True(delete.Enabled);
            Assert.False(email.Enabled);
            Assert.False(paste.Enabled);

            // Clearing the selection turns delete off.
            manager.UpdateToNewState(AppState.No_Doc_Selected_Grid1);
            Assert.False(delete.Enabled);
        }

        [Fact]
        public void SortedHashTableKeepsTheOrderOfAdding()
        {
            ccSortedHashTable table = new ccSortedHashTable();
            table.Add("VendorNameId", 1);
            table.Add("DocDate", 2);
            // Clone is taken before Remove, so the copy keeps both keys in their adding order. Get
            // works either by key or by position.
            ccSortedHashTable copy = (ccSortedHashTable)table.Clone();
            table.Remove("VendorNameId");

            Assert.Equal("DocDate", table.GetKey(0));
            Assert.Equal("VendorNameId", copy.GetKey(0));
            Assert.Equal(2, copy.Get("DocDate"));
            Assert.Equal(2, copy.Get(1));
        }
    }
}
