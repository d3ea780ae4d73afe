/*
 * Writes one contact, with a name, a company and two phone numbers, to a vCard file, checks the
 * raw text, then reads the file into a new container. The read-back contact must carry the same
 * fields, which confirms the writer and reader agree on field and phone order.
 */
using System;
using System.Collections;
using System.IO;
using com.elmeren.containers;
using com.elmeren.documents.lineitem;
using com.elmeren.utilities;
using com.elmeren.utilities.export;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// Contacts written to a vCard file and read back as new contacts.
    /// </summary>
    public class ContactTests
    {
        [Fact]
        public void ContactsWriteToVCardsAndReadBack()
        {
            ExportsFixture.Start();
            ccContactContainer contacts = new ccContactContainer(enumObjectTypes.ContactContainer);
            // A contact is created through its container, and its fields are set on the line item
            // the document exposes.
            ccContact ada = (ccContact)contacts.createDocument();
            ccContactLineItem line = (ccContactLineItem)ada.getLineItem();
            line.FirstName = "Ada";
            line.LastName = "Lovelace";
            line.Company = "Analytical Engines";
            // a new contact's first two phones are Work and Mobile
            line.FullPhone1 = "555-0100";
            line.FullPhone2 = "555-0101";
            string file = Path.Combine(ExportsFixture.TempFolder("vcf"), "contacts.vcf");

            // writeVCards reports success as a boolean, and the file is only read after it returns
            // true.
            Assert.True(ccVCardManager.writeVCards(new ArrayList { ada }, file, true));
            Assert.Contains("N:Lovelace;Ada", File.ReadAllText(file));
            // The phones must come out as adjacent TEL lines separated by CRLF: the first with
            // TYPE=WORK, the second with TYPE=CELL.
            Assert.Contains("TEL;TYPE=WORK:555-0100\r\nTEL;TYPE=CELL:555-0101", File.ReadAllText(file));

            // Reading into a separate, new container shows the values come from the file and not
            // from the original objects.
            ArrayList read = ccVCardManager.readVCards(new ccContactContainer(enumObjectTypes.ContactContainer), file);
            // Assert.Single both checks that exactly one contact was read and returns it.
            ccContactLineItem readLine = (ccContactLineItem)((ccContact)Assert.Single(read)).getLineItem();
            Assert.Equal("Ada", readLine.FirstName);
            Assert.Equal("Lovelace", readLine.LastName);
            Assert.Equal("Analytical Engines", readLine.Company);
            Assert.Equal("555-0100", readLine.FullPhone1);
            Assert.Equal("555-0101", readLine.FullPhone2);
        }
    }
}
