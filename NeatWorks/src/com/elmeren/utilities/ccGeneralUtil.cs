using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using com.elmeren.documents;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Small helpers shared by the whole program: the "no date" value, date text, random values
    /// for sample records, the product icon, the window close button, memory.
    /// </summary>
    internal static class ccGeneralUtil
    {
        private const int iMINIMUM_SCREEN_WIDTH = 1024;
        private const int iMINIMUM_SCREEN_HEIGHT = 768;
        private const int SC_CLOSE = 0xF060;
        private const int MF_BYCOMMAND = 0x0;
        private const int MF_GRAYED = 0x1;

        private static readonly Random oRandom = new Random();

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern int EnableMenuItem(IntPtr hMenu, int uIDEnableItem, int uEnable);

        /// <summary>
        /// Stands for "no date": a date column that is NULL in the database reads as this value.
        /// </summary>
        public static readonly DateTime DummyDate = DateTime.MinValue;

        public static bool isDateADummy(DateTime dtDate)
        {
            return dtDate.Date == DummyDate.Date;
        }

        /// <summary>
        /// The date as the program shows it, e.g. 03/21/2011; empty for no date.
        /// </summary>
        public static string getNRFormattedDate(DateTime dtDate)
        {
            if (isDateADummy(dtDate))
            {
                return "";
            }
            return dtDate.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// A random number from iMin up to, not including, iMax.
        /// </summary>
        public static int randomNumber(int iMin, int iMax)
        {
            lock (oRandom)
            {
                return oRandom.Next(iMin, iMax);
            }
        }

        /// <summary>
        /// Random capital letters, iMinLength up to, not including, iMaxLength of them.
        /// </summary>
        public static string randomText(int iMinLength, int iMaxLength)
        {
            int iLength = randomNumber(iMinLength, iMaxLength);
            StringBuilder sbText = new StringBuilder(iLength);
            for (int i = 0; i < iLength; i++)
            {
                sbText.Append((char)('A' + randomNumber(0, 26)));
            }
            return sbText.ToString();
        }

        /// <summary>
        /// The documents of alDocuments whose IDs are also in alOtherDocuments, in the order of
        /// alOtherDocuments when bOrderOfOther is set, else in their own order.
        /// </summary>
        public static ArrayList getDocumentIntersection(ArrayList alDocuments, ArrayList alOtherDocuments, bool bOrderOfOther)
        {
            ArrayList alOuter = bOrderOfOther ? alOtherDocuments : alDocuments;
            ArrayList alInner = bOrderOfOther ? alDocuments : alOtherDocuments;
            ArrayList alResult = new ArrayList();
            foreach (acNRBase oOuter in alOuter)
            {
                foreach (acNRBase oInner in alInner)
                {
                    if (oOuter.ID.Equals(oInner.ID))
                    {
                        alResult.Add(oInner);
                        break;
                    }
                }
            }
            return alResult;
        }

        public static Icon GetProductIcon()
        {
            return MiraTro.Components.Properties.Resources.ProductIcon;
        }

        /// <summary>
        /// Greys out the close command of a window's system menu; where there is no system menu
        /// (Windows Forms on X11) the form's control box is taken away instead.
        /// </summary>
        public static void DisableCloseButton(int iWindowHandle)
        {
            IntPtr hWnd = new IntPtr(iWindowHandle);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                EnableMenuItem(GetSystemMenu(hWnd, false), SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
            }
            else
            {
                Form oForm = Control.FromHandle(hWnd) as Form;
                if (oForm != null)
                {
                    oForm.ControlBox = false;
                }
            }
        }

        public static void CollectMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// A country as written in an address card, in the spelling of the country list
        /// (e.g. "USA" becomes "United States"); other names are returned as they are.
        /// </summary>
        public static string translateCountryName(string sCountry)
        {
            switch (sCountry.Trim().Replace(".", "").ToUpper())
            {
                case "US":
                case "USA":
                case "UNITED STATES OF AMERICA":
                    return "United States";
                default:
                    return sCountry;
            }
        }

        /// <summary>
        /// Tells the user when the screen is smaller than the program's windows need
        /// (1024 x 768). Returns whether the system meets the requirements.
        /// </summary>
        public static bool systemMeetsMinimumRequirments()
        {
            Rectangle rcScreen = Screen.PrimaryScreen.Bounds;
            if (rcScreen.Width < iMINIMUM_SCREEN_WIDTH || rcScreen.Height < iMINIMUM_SCREEN_HEIGHT)
            {
                acUserMessages.showUserMessage(enumMessageNames.MinRequirements_NotMetScreenResolution);
                return false;
            }
            return true;
        }
    }
}
