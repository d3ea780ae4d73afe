using System.Collections.Generic;
using System.Windows.Forms;

namespace com.elmeren.utilities
{
    /// <summary>
    /// The messages shown to the user, looked up by the member name of enumMessageNames (or by
    /// number), with an optional detail put into the text. setupUserMessages fills the table once
    /// at start.
    /// </summary>
    internal static class acUserMessages
    {
        /// <summary>
        /// Number of the message shown when printing fails.
        /// </summary>
        private const int iPRINT_FAILED = 1006;

        private static readonly Dictionary<string, string> dctMessages = new Dictionary<string, string>();

        public static void setupUserMessages()
        {
            lock (dctMessages)
            {
                dctMessages.Clear();
                dctMessages[enumMessageNames.UsageError_CheapBastard.ToString()] = "A transaction of less than 1.00 cannot be split.";
                dctMessages[enumMessageNames.UsageError_SelectSomething.ToString()] = "Please select {0}.";
                dctMessages[enumMessageNames.UsageError_DeSelectSomething.ToString()] = "Please clear the selection of {0}.";
                dctMessages[enumMessageNames.UsageError_EnterText.ToString()] = "Please enter the text to search for.";
                dctMessages[enumMessageNames.UsageError_EnterOtherLookupText.ToString()] = "No {0} matches the text you entered. Please enter other text.";
                dctMessages[enumMessageNames.UsageError_BlankCustomFieldName.ToString()] = "The field name cannot be blank.";
                dctMessages[enumMessageNames.UsageError_ItemAlreadyExists.ToString()] = "{0} already exists.";
                dctMessages[enumMessageNames.MinRequirements_NotMetScreenResolution.ToString()] = "The screen resolution is lower than 1024 x 768. Some windows of " + Application.ProductName + " may not fit on the screen.";
                dctMessages[enumMessageNames.MinRequirements_NotMetDPI.ToString()] = "The display font size (DPI) setting is not supported. Some text of " + Application.ProductName + " may not fit.";
                dctMessages[enumMessageNames.IOError_CannotWriteToFile.ToString()] = "The file {0} could not be written. Please check that the folder exists and that you may write to it.";
                dctMessages[enumMessageNames.IOError_CannotReadFile.ToString()] = "The file could not be read. Please check that {0}.";
                dctMessages[enumMessageNames.IOError_ExcelError.ToString()] = "The export to Excel failed: {0}";
                dctMessages[enumMessageNames.NotifyUser_AlreadyRegistered.ToString()] = "This copy of " + Application.ProductName + " is already registered.";
                dctMessages[iPRINT_FAILED.ToString()] = "The document could not be printed. Please check your printer and try again.";
            }
        }

        public static DialogResult showUserMessage(enumMessageNames eMessage)
        {
            return showUserMessage(null, eMessage, "");
        }

        public static DialogResult showUserMessage(enumMessageNames eMessage, string sDetail)
        {
            return showUserMessage(null, eMessage, sDetail);
        }

        public static DialogResult showUserMessage(IWin32Window oOwner, enumMessageNames eMessage)
        {
            return showUserMessage(oOwner, eMessage, "");
        }

        public static DialogResult showUserMessage(IWin32Window oOwner, enumMessageNames eMessage, string sDetail)
        {
            MessageBoxIcon eIcon = MessageBoxIcon.Warning;
            if (eMessage.ToString().StartsWith("IOError"))
            {
                eIcon = MessageBoxIcon.Error;
            }
            else if (eMessage.ToString().StartsWith("NotifyUser"))
            {
                eIcon = MessageBoxIcon.Information;
            }
            return show(oOwner, eMessage.ToString(), sDetail, eIcon);
        }

        public static DialogResult showUserMessage(int iMessageNumber, string sDetail, IWin32Window oOwner)
        {
            return show(oOwner, iMessageNumber.ToString(), sDetail, MessageBoxIcon.Error);
        }

        private static DialogResult show(IWin32Window oOwner, string sKey, string sDetail, MessageBoxIcon eIcon)
        {
            string sText;
            lock (dctMessages)
            {
                if (dctMessages.Count == 0)
                {
                    setupUserMessages();
                }
                if (!dctMessages.TryGetValue(sKey, out sText))
                {
                    sText = sKey + " {0}";
                }
            }
            sText = string.Format(sText, sDetail ?? "");
            return MessageBox.Show(oOwner, sText, Application.ProductName, MessageBoxButtons.OK, eIcon);
        }
    }
}
