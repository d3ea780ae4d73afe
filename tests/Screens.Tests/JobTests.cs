/*
 * Creates a contact through the contact manager screen, fills its line item and saves the shared
 * contact container, then checks that a letter search on the last name finds it and a search on
 * another letter finds nothing. All screen work runs inside App.Run, and App.Errors must be empty
 * at the end.
 */
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.controls.findcontrol;
using com.elmeren.gui.forms;
using com.elmeren.utilities;
using Xunit;

namespace Screens.Tests
{
    /// <summary>
    /// One test per job of the manager screens, through the screens' own code in the main window.
    /// </summary>
    public class JobTests
    {
        private static App App { get { return App.Instance; } }

        [Fact]
        public void ContactsAreCreatedSavedAndFoundByLastName()
        {
            var screen = App.Screen<ccContactManagerScreen>(enumObjectTypes.ContactManagerScreen);
            App.Run(() =>
            {
                ccContact contact = screen.CreateContact();
                var item = (ccContactLineItem)contact.getLineItem();
                item.FirstName = "Ada";
                item.LastName = "Lovelace";
                item.Company = "Analytical Engines";
                item.Street1 = "12 St James's Square";
                item.Zip = "SW1Y 4JH";
                item.FullPhone1 = "020 7946 0000";
                item.FullEmail = "ada@example.org";
                item.FullUrl = "www.example.org";
                // The search below builds its factory from SQL, so the contact is saved before
                // searching.
                ccContactManagerScreen.ContactContainer.save();

                // ProcessFindControlSearch returns the number of contacts found: the last name
                // starts with L, so the L search gives 1 and the Q search 0.
                Assert.Equal(1, screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("L"))));
                Assert.Equal(0, screen.ProcessFindControlSearch(new QueriedContactFactory(ccBasicCMFindControl.GetSQLForLetter("Q"))));
            });
            Assert.Empty(App.Errors);
        }
    }
}
