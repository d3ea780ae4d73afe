/*
 * Works the manager screens through their grid, dialogs and handlers, as a user would. Contacts
 * are made by NewContact and listed with a letter search. Grid clicks call the protected mouse
 * methods of the WinForms DataGridView by reflection. Typing goes through Type. Work that settles
 * later is polled with WaitFor, and dialogs opened during a step are handled through App.OnDialog.
 * Each test checks what the screens show or store afterwards, and most require App.Errors to be
 * empty.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.datamodel;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.controls.listmanager;
using com.elmeren.gui.forms;
using com.elmeren.gui.utilities;
using com.elmeren.ocr.textparser;
using com.elmeren.state;
using com.elmeren.utilities;
using DevExpress.XtraEditors;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// The manager screens as a user works them: a click on a grid row, text typed into the
    /// lists dialog, a renamed column, the contacts recycle bin.
    /// </summary>
    public class ManagerTests
    {
        private static App App { get { return App.Instance; } }

        /// <summary>
        /// Sets only company and last name, and saves the static contact container so a later
        /// letter search can see the contact; the contact is returned so a caller can compare its
        /// ID.
        /// </summary>
        private static ccContact NewContact(ccContactManagerScreen screen, string company, string lastName)
        {
            ccContact contact = screen.CreateContact();
            var item = (ccContactLineItem)contact.getLineItem();
            item.Company = company;
            item.LastName = lastName;
            ccContactManagerScreen.ContactContainer.save();
            return contact;
        }

        /// <summary>
        /// What typing does to an editor of the DevExpress stand-in: its text box gets the text.
        /// </summary>
        private static void Type(Control editor, string text)
        {
            // Throws if the editor has no child controls, since the first child is the one that
            // gets the text.
            editor.Controls[0].Text = text;
        }

        /// <summary>
        /// Calls done inside App.Run up to 100 times, sleeping 50 ms and pumping between tries. It
        /// gives up after about 5 seconds without failing, and the caller's asserts then report
        /// what was not reached.
        /// </summary>
        private static void WaitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !App.Run(done); i++)
            {
                Thread.Sleep(50);
                App.Pump();
            }
        }

        [Fact]
        public void AClickOnAContactFocusesItAndThePanelShowsIt()
        {
            var screen = App.Screen<ccContactManagerScreen>(enumObjectTypes.ContactManagerScreen);
            ccContact second = null;
            App.Run(() =>
            {
                NewContact(screen, "Upper Works", "Kappa");
                second = NewContact(screen, "Lower Works", "Kestrel");
                // The K search lists both new contacts, so the grid has at least two rows to
                // choose between.
                screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("K")));
            });
            App.Pump();
            ccGridView view = screen.GridManager.ContainerGridView;
            ccID clicked = null;
            // The grid's first child is cast to the WinForms DataGridView, whose cell rectangles
            // give the click position.
            var grid = (DataGridView)view.Grid.Controls[0];
            int row = 0;
            App.Run(() =>
            {
                // the mouse goes down and up on the company cell of the row not focused
                row = view.VisibleRowIDs[0].Equals(view.FocusedRowId) ? 1 : 0;
                // row is 1 when the first visible row already has focus, otherwise 0, so the click
                // always moves focus to another contact.
                clicked = view.VisibleRowIDs[row];
                // false asks for the whole cell rectangle, and the 5 pixel offset puts the point
                // inside the cell rather than on its border.
                Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["Company"].Index, row, false);
                var at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
                // OnMouseDown and OnMouseUp are protected, so they are invoked by reflection with
                // the same event arguments, as one click would raise them.
                typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { at });
                typeof(DataGridView).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { at });
            });
            // The company the panel must show depends on which contact was clicked: the one made
            // second has Lower Works.
            string company = clicked.Equals(second.ID) ? "Lower Works" : "Upper Works";
            // The panel fills in after the click, so the test waits for teCompany before
            // asserting.
            WaitFor(() => App.Find(screen, "teCompany").Text == company);
            App.Run(() =>
            {
                // The click must move both the view's focus and the grid's current cell to that
                // row, start no edit, and leave exactly that one contact selected.
                Assert.Equal(clicked, view.FocusedRowId);
                Assert.Equal(row, grid.CurrentCell.RowIndex);
                Assert.False(view.IsEditing);
                Assert.Equal(new[] { clicked }, view.GetSelectedDocumentIDs().ToArray());
                Assert.Equal(company, App.Find(screen, "teCompany").Text);
            });
            Assert.Empty(App.Errors);
        }

        [Fact]
        public void QuickContactTickedForAContactWithoutEmailIsRefusedWithOneMessage()
        {
            var screen = App.Screen<ccContactManagerScreen>(enumObjectTypes.ContactManagerScreen);
            App.Run(() =>
            {
                NewContact(screen, "Plover Works", "Plover");
                screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("P")));
            });
            App.Pump();
            ccGridView view = screen.GridManager.ContainerGridView;
            var grid = (DataGridView)view.Grid.Controls[0];
            // Cleared so the assert below counts only messages raised by this click.
            App.Messages.Clear();
            App.Run(() =>
            {
                // the mouse goes down and up on the contact's Quick Contact box: a click that ticks it
                grid.Focus();
                // The Favorite column holds the Quick Contact box, and row 0 the contact found by
                // the P search.
                Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns["Favorite"].Index, 0, false);
                var at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0);
                // Down, up and click are all raised, so the check box cell sees whichever event it
                // acts on.
                foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                {
                    typeof(DataGridView).GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { at });
                }
            });
            App.Pump();
            // Exactly one message may mention quick contact, so the refusal is shown once, and the
            // box must stay unticked.
            Assert.Single(App.Messages, m => m.Contains("to be a quick contact"));
            App.Run(() => Assert.False((bool)view.GetDataRow(0)["Favorite"]));
        }

        [Fact]
        public void TypingANewVendorEnablesSaveAndTheVendorKeepsItsCategory()
        {
            App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            string category = null;
            // Called for each dialog. Only the list item form is handled: Save must be disabled
            // until a value is typed, then the second category is chosen, its text kept, and Save
            // clicked.
            App.OnDialog = form =>
            {
                if (form.Name != "ccManageListItemForm")
                {
                    return;
                }
                Control save = App.Find(form, "sbnSave");
                Assert.False(save.Enabled);
                Type(App.Find(form, "teValue"), "Corner Stationers");
                Assert.True(save.Enabled);
                var categories = (ComboBoxEdit)App.Find(form, "cbeCategory");
                categories.SelectedIndex = 1;
                category = categories.Text;
                App.Click(form, "sbnSave");
            };
            // OnDialog is reset in finally, so a failed assert does not leave this handler set for
            // later tests.
            try
            {
                App.Run(() =>
                {
                    using (var host = new Form())
                    {
                        // The lists control is placed on a shown form before Initialize, as the
                        // Lists dialog hosts it.
                        var lists = new ccManageUserLists();
                        host.Controls.Add(lists);
                        host.Show();
                        lists.Initialize();
                        var listTypes = (ComboBoxEdit)App.Find(lists, "cbeListTypes");
                        // IndexOf gives -1 if there is no Vendor list type, which leaves nothing
                        // selected.
                        listTypes.SelectedIndex = listTypes.Properties.Items.IndexOf("Vendor");
                        // Add opens the list item dialog, which the OnDialog handler fills in and
                        // saves before the lists are saved.
                        App.Click(lists, "sbnAdd");
                        lists.Save();
                        // the Lists dialog ends the lists' edit session as it closes
                        lists.Cancel(false);
                    }
                });
            }
            finally
            {
                App.OnDialog = null;
            }
            Assert.Empty(App.Errors);
            // The category stored for the vendor is read back by name and must be the one chosen
            // in the dialog.
            App.Run(() => Assert.Equal(category, new ccVendorExpenseCategoryLinkManager().getVendorsExpenseCategoryName("Corner Stationers")));
        }

        [Fact]
        public void ARenamedColumnKeepsItsNameAfterARestart()
        {
            App.Screen<ccExpenseReportManagerScreen>(enumObjectTypes.ExpenseReportManagerScreen);
            ccDescriptorName renamed = null;
            App.Run(() =>
            {
                using (var host = new Form())
                {
                    // The field manager is hosted in a shown form, and initialize fills its column
                    // list.
                    var names = new ccFieldManager();
                    host.Controls.Add(names);
                    host.Show();
                    names.initialize();
                    var columns = (ListBox)App.Find(names, "lbcColumns");
                    // Selecting Payment Type and ticking Custom makes the typed text that column's
                    // custom name, which marks the manager dirty.
                    columns.SelectedIndex = columns.Items.IndexOf("Payment Type");
                    ((RadioButton)App.Find(names, "rbCustom")).Checked = true;
                    Type(App.Find(names, "teCustom"), "Paid With");
                    Assert.True(names.IsDirty);
                    // what the dialog's OK saves before the program closes for its restart
                    ccObjectManager.getDescriptorNameManager().save();
                    // The names were already saved, so closing the session here does not undo
                    // them.
                    names.cancel(false);
                }
                // A new descriptor name manager lists the names sorted by visible name. The loop
                // keeps the last one whose default name is Payment Type.
                foreach (ccDescriptorName name in new ccDescriptorNameManager().getDescriptorNameList(new ccDescriptorName.ccDescriptorNameSorter(ccDescriptorName.enumSortTypes.BY_VISIBLENAME, true), true))
                {
                    if (name.DefaultName == "Payment Type")
                    {
                        renamed = name;
                    }
                }
            });
            // If no name matched, renamed is still null and this line throws instead of failing
            // the assert.
            Assert.Equal("Paid With", renamed.DisplayName);
            Assert.False(renamed.UseDefault);
        }

        [Fact]
        public void ADeletedContactIsInTheBinAndComesBack()
        {
            var screen = App.Screen<ccContactManagerScreen>(enumObjectTypes.ContactManagerScreen);
            ccID id = null;
            App.Run(() =>
            {
                // The ID is kept so the contact can be found in the bin grid.
                id = NewContact(screen, "Binned Ltd", "Bittern").ID;
                screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("B")));
                // The delete handler is called directly with a null sender and acts on the contact
                // the B search listed.
                screen.CTDeleteLineHandler(null, EventArgs.Empty);
                // Once deleted, the contact is no longer found by the same search.
                Assert.Equal(0, screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("B"))));

                using (var bin = new ccRecycleBinzForm(enumObjectTypes.RecycleBinContact))
                {
                    bin.Show();
                    // The bin's grid view is fetched from ccGridManager by the recycle bin object
                    // type.
                    ccGridView binView = ccGridManager.getGridView(enumObjectTypes.RecycleBinContact);
                    Assert.Contains(id, binView.VisibleRowIDs);
                    // The contact's position among the visible rows is focused and highlighted so
                    // the restore handler acts on it.
                    int row = binView.VisibleRowIDs.IndexOf(id);
                    binView.FocusedRowHandle = row;
                    binView.highlightRow(row);
                    bin.RestoreLineHandler(null, null);
                    // A restored contact leaves the bin's rows.
                    Assert.DoesNotContain(id, binView.VisibleRowIDs);
                    bin.Close();
                }
                // Restored, the contact is found by the B search again.
                Assert.Equal(1, screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("B"))));
            });
            Assert.Empty(App.Errors);
        }
    }
}
