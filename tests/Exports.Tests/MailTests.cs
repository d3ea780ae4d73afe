/*
 * Exports a document folder and an expense report to NR files, mails each to a new contact, and
 * finds the matching message in the outbox folder. Each pass picks the newest outbox folder that
 * holds the attachment's file name. It checks that the message names the recipient and the
 * attachment, and that the attachment was copied at full size.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using com.elmeren.containers;
using com.elmeren.documents.lineitem;
using com.elmeren.gui.forms;
using com.elmeren.io;
using com.elmeren.utilities;
using Xunit;

namespace Exports.Tests
{
    /// <summary>
    /// An expense report and a document folder mailed to a contact, as the mail menu does: the
    /// records go into a temporary NR file that the mail client sends as the attachment.
    /// </summary>
    public class MailTests
    {
        [Fact]
        public void ExpenseReportAndDocumentAreMailedToAContact()
        {
            acContainer report = ExportsFixture.FileReceipts("Harbor Hotel", "Lodging", 210m, new DateTime(2024, 4, 2));
            // The document folder is created, saved and added to the container cache before it is
            // exported below.
            ccDigitalDocContainer documents = new ccDigitalDocContainer();
            documents.createDocument();
            documents.save();
            com.elmeren.state.ccObjectManager.getDDContainerCache().addContainer(documents);

            // The outbox is shared by all runs, so old messages may already be there.
            string outbox = Path.Combine(Path.GetTempPath(), "MAPI Outbox");

            // Both exports run before the loop starts, with false, the same flag as the mail
            // export in ArchiveTests.
            foreach (string attachment in new[] {
                NativeFileFormatManager.ExportDocuments(enumObjectTypes.DigitalDocContainer, new List<ccID> { documents.ID }, false),
                NativeFileFormatManager.ExportDocuments(enumObjectTypes.ExpenseReport, new List<ccID> { report.ID }, false) })
            {
                // One second of slack allows for file times that are coarser than the clock.
                DateTime before = DateTime.Now.AddSeconds(-1);
                // A fresh contact for each message, with the address the message must carry.
                ccContactLineItem ada = (ccContactLineItem)new ccContactContainer(enumObjectTypes.ContactContainer).createDocument().getLineItem();
                ada.FirstName = "Ada";
                ada.LastName = "Lovelace";
                ada.ContactEmail.Email = "ada@example.org";
                com.elmeren.state.ccObjectManager.getMAPIForm().MailToRecipients(attachment, new ArrayList { ada });

                // the outbox is shared: the message is the new one carrying this attachment
                DirectoryInfo sent = new DirectoryInfo(outbox).GetDirectories()
                    .Where(d => File.Exists(Path.Combine(d.FullName, Path.GetFileName(attachment))))
                    .OrderBy(d => d.LastWriteTime).Last();
                Assert.True(sent.LastWriteTime >= before);
                string message = File.ReadAllText(Path.Combine(sent.FullName, "message.eml"));
                Assert.Contains("<ada@example.org>", message);
                Assert.Contains("X-Attachment: " + Path.GetFileName(attachment), message);
                // Equal sizes show the attachment was copied whole into the message folder.
                Assert.Equal(new FileInfo(attachment).Length, new FileInfo(Path.Combine(sent.FullName, Path.GetFileName(attachment))).Length);
            }
        }
    }
}
