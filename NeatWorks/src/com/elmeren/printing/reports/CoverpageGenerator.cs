using System;
using System.Collections;
using System.Drawing;
using DataDynamics.ActiveReports;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.printing.reports
{
    /// <summary>
    /// Parts shared by the cover pages: the user profile block, the page header and the frame
    /// drawn around the profile block.
    /// </summary>
    internal static class CoverpageGenerator
    {
        /// <summary>
        /// Fills the label/text box pairs, by position, with the visible user profile fields and
        /// their values, and shows them. Pairs left over are hidden.
        /// </summary>
        public static void PopulateUserInformation(ArrayList olstLabels, ArrayList olstTextBoxes, ccGridDescriptorManager oFormDescriptorManager)
        {
            int iSlot = 0;
            int iVisibleCount = oFormDescriptorManager == null ? 0 : oFormDescriptorManager.VisibleCount;
            for (int i = 0; i < iVisibleCount && iSlot < olstLabels.Count && iSlot < olstTextBoxes.Count; i++)
            {
                ccGridDescriptor oDescriptor = oFormDescriptorManager.GetVisibleDescriptor(i);

                Label oLabel = (Label)olstLabels[iSlot];
                TextBox oTextBox = (TextBox)olstTextBoxes[iSlot];
                oLabel.Text = oDescriptor.DisplayName + ":";
                oTextBox.Text = GetDisplayValue(oDescriptor);
                oLabel.Visible = true;
                oTextBox.Visible = true;
                iSlot++;
            }

            for (; iSlot < olstLabels.Count && iSlot < olstTextBoxes.Count; iSlot++)
            {
                ((Label)olstLabels[iSlot]).Visible = false;
                ((TextBox)olstTextBoxes[iSlot]).Visible = false;
            }
        }

        /// <summary>
        /// The page header shows the name of the user the pages belong to.
        /// </summary>
        public static void PopulateHeaderInfo(ccGridDescriptorManager oFormDescriptorManager, TextBox oPageHeaderTbx)
        {
            string sName = "";
            if (oFormDescriptorManager != null)
            {
                sName = (GetValue(oFormDescriptorManager, "FirstName") + " " + GetValue(oFormDescriptorManager, "LastName")).Trim();
                if (sName.Length == 0)
                {
                    sName = GetValue(oFormDescriptorManager, "Company");
                }
            }

            oPageHeaderTbx.Text = sName;
        }

        /// <summary>
        /// Places the frame at oLocation with the given width, reaching just below the lowest
        /// visible text box of the profile block.
        /// </summary>
        public static void DrawBoxAroundUserPopulateInfo(PointF oLocation, float fWidth, ArrayList olstTextBoxes, Shape oShape)
        {
            float fBottom = oLocation.Y;
            foreach (TextBox oTextBox in olstTextBoxes)
            {
                if (oTextBox.Visible && oTextBox.Top + oTextBox.Height > fBottom)
                {
                    fBottom = oTextBox.Top + oTextBox.Height;
                }
            }

            oShape.Location = oLocation;
            oShape.Width = fWidth;
            oShape.Height = fBottom - oLocation.Y + 0.1f;
        }

        private static string GetValue(ccGridDescriptorManager oFormDescriptorManager, string sFieldName)
        {
            ccGridDescriptor oDescriptor = oFormDescriptorManager.GetDescriptor(sFieldName);
            return oDescriptor == null ? "" : GetDisplayValue(oDescriptor);
        }

        /// <summary>
        /// The value the descriptor is bound to, with a list id turned into its list text and a
        /// date shown as a short date.
        /// </summary>
        private static string GetDisplayValue(ccGridDescriptor oDescriptor)
        {
            object oValue = oDescriptor.getValueAssociation();
            if (oValue == null || oValue == DBNull.Value)
            {
                return "";
            }

            if (oValue is DateTime)
            {
                return ((DateTime)oValue).ToShortDateString();
            }

            string sValue = oValue.ToString();
            if (oDescriptor.IsList)
            {
                try
                {
                    ccList oList = ccObjectManager.getListManager().getList(oDescriptor.FieldName);
                    if (oList != null)
                    {
                        sValue = oList.getValueById(new ccID(sValue)).ItemValue;
                    }
                }
                catch (Exception) { } // the id is not in the list (yet): print it as it is
            }

            return sValue;
        }
    }
}
