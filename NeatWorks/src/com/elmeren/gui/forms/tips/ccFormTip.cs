/*
 * Holds one stored form tip: its form name, description and display flag. It also holds a message
 * that may carry a link after an "@@" delimiter, which parseFormMessage splits once in the
 * constructor. The Display setter reports a change through the dirty-event machinery of acNRBase.
 * save writes the flag for the current user only while the dirty bit is set, then clears it.
 */
using System;
using com.elmeren.documents;
using System.Collections;
using com.elmeren.database.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.gui.forms.tips
{
	class ccFormTip : acNRBase
	{
	    private const string sPARSE_DELIMITER = "@@";
	    private bool bDisplay;
        private readonly string sFormMessage;
        private readonly string sFormName;
	    private readonly string sLink;
		private readonly string sFormDescription = "";
		
        public ccFormTip(com.elmeren.utilities.ccID oFormID, string sFormName, string sFormDescription, string sFormMessage, bool bDisplay) : base(oFormID, com.elmeren.utilities.enumObjectTypes.FormTips)
        {
            this.sFormName = sFormName;
            this.sFormDescription = sFormDescription;
            this.bDisplay = bDisplay;
            // parseFormMessage returns two strings, the message text first and the link second.
            var tip = parseFormMessage(sFormMessage);
            this.sFormMessage = tip[0] as string;
            this.sLink = tip[1] as string;
        }

        #region Properties

        public com.elmeren.utilities.ccID FormID
        {
            get { return ID; }
        }

        public string FormName
        {
            get { return sFormName; }
        }

        public string FormDescription
        {
            get { return sFormDescription; }
        }

        public string FormMessage
        {
            get { return sFormMessage; }
        }

        public bool Display
        {
            get { return bDisplay; }
            set
            {
                if (bDisplay != value)
                {
                    bDisplay = value;
                    // Assigning the value the flag already holds raises no dirty event.
                    DirtyEvents.SendDirtyEventIfClean(this);
                }
            }
        }
        #endregion
	    public ArrayList parseFormMessage(string formMessage)
	    {
	        ArrayList tip = new ArrayList();
	        try
	        {
                var sTip = formMessage;
                var sLink = "";

	            var location = formMessage.IndexOf(sPARSE_DELIMITER);
	            if (location > -1)
	            {
                    // With "Tip text @@link" the delimiter is at 9, so the text is the first 8
                    // characters, "Tip text", without the space before the delimiter, and the link
                    // is the 4 characters after it, "link".
                    sTip = formMessage.Substring(0, location - 1);
                    sLink = formMessage.Substring(location + sPARSE_DELIMITER.Length, formMessage.Length - location - sPARSE_DELIMITER.Length);
	            }

                tip.Add(sTip);
                tip.Add(sLink);
                return tip;
	        }
	        catch (Exception)
	        {
                // A null message, or one that starts with the delimiter (giving a Substring length
                // of -1), lands here and yields two empty strings.
                tip.Add("");
                tip.Add("");
                return tip;
            }
	    }

		#region acNRBase methods

		public override void save()
		{
			if (this.DirtyEvents.getDirtyBitStatus())
			{
				// The row holds the tip ID, the current user ID and the display flag, and is saved
				// under the tip's ID.
				object[] oData = new object[3];
				oData[0] = ID;
				oData[1] = state.ccObjectManager.getCurrentUserID();
				oData[2] = this.bDisplay;
						
				ArrayList listData = new ArrayList();
				listData.Add(oData);
				DataStore.save(listData, this.ID);
				// Clearing the dirty state afterwards keeps a later save from writing the same row
				// again.
				this.DirtyEvents.produceDirtyBitClearedEvent(new DirtyEventArgs());
			}
		}

        /// <summary>
        /// Returns the part after "@@", or an empty string when the message had none.
        /// </summary>
        public string FormLink()
        {
            return sLink;
        }
		#endregion
	}
}
