/*
 * Fills one slot of an ActiveReports image report: a picture control and four text boxes for line
 * label, amount, expense category and date. setElRec loads either a receipt image by index or a
 * placeholder graphic, and when asked it also fills the receipt's text. clearData blanks the slot
 * between uses.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace com.elmeren.printing
{
    internal class ccImageLineItemDisplay
    {
        private readonly DataDynamics.ActiveReports.TextBox oAmount;
        private readonly DataDynamics.ActiveReports.TextBox oDate;
        private readonly DataDynamics.ActiveReports.TextBox oExpenseCategory;
        private readonly DataDynamics.ActiveReports.TextBox oLineNumber;
        private readonly DataDynamics.ActiveReports.Picture oPicture1;

        public ccImageLineItemDisplay(DataDynamics.ActiveReports.Picture oPicture1, DataDynamics.ActiveReports.TextBox oLineNumber,
                                      DataDynamics.ActiveReports.TextBox oAmount, DataDynamics.ActiveReports.TextBox oExpenseCategory,
                                      DataDynamics.ActiveReports.TextBox oDate)
        {
            this.oPicture1 = oPicture1;
            this.oLineNumber = oLineNumber;
            this.oAmount = oAmount;
            // Every amount shown by this slot uses this dollar pattern with thousands grouping and
            // two decimals.
            this.oAmount.OutputFormat = "$##,##0.00";
            this.oExpenseCategory = oExpenseCategory;
            this.oDate = oDate;
        }

        public void setTextInformationInvisible()
        {
            oAmount.Visible = false;
            oExpenseCategory.Visible = false;
            oDate.Visible = false;
            oLineNumber.Visible = false;
        }

        /// <summary>
        /// Shortcut that always fills the text boxes too; hiding them is left to their Visible
        /// flags.
        /// </summary>
        public void setElRec(com.elmeren.documents.ccElRec oElRec, int iImageIndex, int iLineNumber, int iTotalImages)
        {
            setElRec(oElRec, iImageIndex, iLineNumber, iTotalImages, true);
        }

        public void setElRec(com.elmeren.documents.ccElRec oElRec, int iImageIndex, int iLineNumber, int iTotalImages,
                             bool bWithText)
        {
            string sMessage;
            Image oImage;

            // With zero images the slot is cleared and the bundled placeholder shown, labelled
            // only with the receipt number, e.g. "Receipt 3". Otherwise the label adds the 1-based
            // image position: index 1 of 4 gives "Receipt 3, Image 2/4".
            if (iTotalImages == 0)
            {
                clearData();
                oImage = Properties.Resources.NoImageAvailableGraphic;
                sMessage = "Receipt " + iLineNumber;
            }
            else
            {
                oImage = oElRec.DocumentImageManager.getExistingImageData(iImageIndex).Image;
                sMessage = "Receipt " + iLineNumber + ", Image " + (iImageIndex + 1) + "/" + iTotalImages;
            }

            // Any failure while copying or styling the picture is swallowed, leaving the picture
            // as it was, and the text is still filled.
            try
            {
                // The image is re-encoded as GIF into memory and a fresh Image is loaded from it,
                // so the control holds its own copy. The stream is left open because
                // Image.FromStream needs it for that image's lifetime.
                var oStream = new MemoryStream();
                oImage.Save(oStream, ImageFormat.Gif);
                oStream.Position = 0;
                Image imgJustForCache = Image.FromStream(oStream);
                oPicture1.Image = imgJustForCache;
                oPicture1.BackColor = Color.Transparent;
                oPicture1.LineColor = Color.Navy;
                oPicture1.LineStyle = DataDynamics.ActiveReports.LineStyle.Solid;
                oPicture1.LineWeight = 2;
                oPicture1.PictureAlignment = DataDynamics.ActiveReports.PictureAlignment.Center;
                oPicture1.SizeMode = DataDynamics.ActiveReports.SizeModes.Stretch;
            }
            catch (Exception)
            {
            }

            if (bWithText)
            {
                oLineNumber.Text = com.elmeren.gui.utilities.acStringManager.filterInputString(sMessage);

                // "c" formats with the current culture's currency rules.
                oAmount.Text =
                    oElRec.getLineItem().TotalAmount.ToString("c");
                // The category name comes from the shared list of expense categories, looked up by
                // the line item's id.
                var cList = com.elmeren.state.ccObjectManager.getListManager().getList(com.elmeren.utilities.enumObjectTypes.ExpenseCategoryId);
                int iExpenseCategoryId = oElRec.getLineItem().ExpenseCategoryId;
                var cliExpenseCategory = cList.GetItemById(iExpenseCategoryId);

                oExpenseCategory.Text = cliExpenseCategory.ToString();

                object oDocDate = oElRec.DocDate;
                string sDocDate = "";

                // DocDate may be DBNull, which leaves the date box empty; otherwise its string
                // form is parsed and shown as a short date, both under the current culture.
                if (oDocDate != DBNull.Value)
                {
                    sDocDate = DateTime.Parse(oDocDate.ToString()).ToShortDateString();
                }

                oDate.Text = sDocDate;
            }
        }

        public void clearData()
        {
            oPicture1.Image = null;
            // The border is hidden here; setElRec turns it back to solid navy when an image is
            // set.
            oPicture1.LineStyle = DataDynamics.ActiveReports.LineStyle.Transparent;
            oLineNumber.Text = "";
            oAmount.Text = "";
            oExpenseCategory.Text = "";
            oDate.Text = "";
        }
    }
}
