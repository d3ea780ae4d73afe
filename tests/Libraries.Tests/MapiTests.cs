/*
 * Sends one message through the MAPI messaging controls from start to end. It writes a temporary
 * attachment, initialises both controls with no saved control state, signs on, composes one
 * recipient and one attachment, sends and signs off. It then finds the copied attachment and its
 * message.eml in the outbox folder under the temp path, checks their contents and deletes them.
 * Finally it checks that sending after sign-off throws a COMException. The session's ID links the
 * two controls, so SignOn must come before messages.SessionID is set.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using AxMSMAPI;
using Xunit;

namespace Libraries.Tests
{
	public class MapiTests
	{
		[Fact]
		public void ComposesAndSendsAMessageWithAnAttachmentToTheOutbox()
		{
			// A new GUID in the name keeps runs apart, because the outbox search below expects
			// exactly one file with this name.
			string attachment = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".pdf");
			File.WriteAllText(attachment, "%PDF-1.4 test");
			AxMAPIMessages messages = new AxMAPIMessages();
			AxMAPISession session = new AxMAPISession();
			((ISupportInitialize)messages).BeginInit();
			((ISupportInitialize)session).BeginInit();
			// Setting OcxState to null between BeginInit and EndInit starts each control without
			// stored property state.
			messages.OcxState = null;
			session.OcxState = null;
			((ISupportInitialize)messages).EndInit();
			((ISupportInitialize)session).EndInit();

			// as NeatWorks's ccMAPIForm.MailToRecipients does it
			session.SignOn();
			// A nonzero SessionID shows the sign-on worked. The messages control must carry this
			// same ID before Compose.
			Assert.NotEqual(0, session.SessionID);
			messages.SessionID = session.SessionID;
			messages.Compose();
			messages.RecipIndex = 0;
			messages.RecipType = 1;
			messages.RecipDisplayName = "Ann Smith";
			messages.RecipAddress = "smtp:ann@example.com";
			messages.MsgNoteText = " ";
			messages.AttachmentType = 0;
			messages.AttachmentIndex = 0;
			messages.AttachmentPosition = 0;
			messages.AttachmentPathName = attachment;
			messages.Send(1);
			session.SignOff();
			Assert.Equal(0, session.SessionID);

			string outbox = Path.Combine(Path.GetTempPath(), "MAPI Outbox");
			// The search covers all subfolders. Single fails if the name is found nowhere or more
			// than once.
			string sent = Directory.GetFiles(outbox, Path.GetFileName(attachment), SearchOption.AllDirectories).Single();
			Assert.Equal("%PDF-1.4 test", File.ReadAllText(sent));
			string message = File.ReadAllText(Path.Combine(Path.GetDirectoryName(sent), "message.eml"));
			Assert.Contains("To: \"Ann Smith\" <ann@example.com>", message);
			Assert.Contains("X-Attachment: " + Path.GetFileName(attachment), message);
			// The message's folder is removed with everything in it, so later runs start from an
			// empty outbox.
			Directory.Delete(Path.GetDirectoryName(sent), true);
			File.Delete(attachment);

			// a message is not sent once the session is signed off
			Assert.Throws<System.Runtime.InteropServices.COMException>(() => messages.Send(1));
		}
	}
}
