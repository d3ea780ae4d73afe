/*
 * Sends a file to contacts passed as an untyped ArrayList, so element types go unchecked at
 * compile time.
 */
using System.Collections;
using com.elmeren.containers;
using com.elmeren.database.factories;
using com.elmeren.utilities;
using com.elmeren.documents.lineitem;
using com.elmeren.documents;

namespace com.elmeren.gui.forms
{
    internal interface IMAPIFacade
    {
        void MailToRecipients(string fileName, ArrayList contactList);
    }
}
