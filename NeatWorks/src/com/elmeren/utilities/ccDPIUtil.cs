using System;
using System.Drawing;
using System.Windows.Forms;

namespace com.elmeren.utilities
{
    /// <summary>
    /// Layout help for screens set to more than 96 dots per inch (large fonts): the scale factor,
    /// sizes scaled by it, controls grown to fit their text and placed next to one another, and
    /// forms grown to hold their controls.
    /// </summary>
    internal static class ccDPIUtil
    {
        private const float fBASE_DPI = 96f;
        private const int iFORM_MARGIN = 12;

        private static float fDPIfactor = 0f;

        /// <summary>
        /// The screen's dots per inch over 96: 1 at normal size, 1.25 at 120 DPI.
        /// </summary>
        public static float getDPIfactor()
        {
            if (fDPIfactor == 0f)
            {
                using (Bitmap oBitmap = new Bitmap(1, 1))
                using (Graphics oGraphics = Graphics.FromImage(oBitmap))
                {
                    fDPIfactor = oGraphics.DpiX / fBASE_DPI;
                }
            }
            return fDPIfactor;
        }

        public static bool ScalingRequired()
        {
            return Math.Abs(getDPIfactor() - 1f) > 0.01f;
        }

        /// <summary>
        /// The size the font scaling gives a value laid out at 96 DPI.
        /// </summary>
        public static int getRelativeFontintValue(int iValue)
        {
            return (int)Math.Round(iValue * getDPIfactor());
        }

        /// <summary>
        /// A value laid out at 96 DPI, scaled and then multiplied by fScale.
        /// </summary>
        public static int getRelativeFontintValue(int iValue, float fScale)
        {
            return (int)Math.Round(iValue * getDPIfactor() * fScale);
        }

        public static int getRelativeDPIintValue(int iValue)
        {
            return getRelativeFontintValue(iValue);
        }

        /// <summary>
        /// The form scales its controls with its font.
        /// </summary>
        public static void SetScaling(Form oForm)
        {
            oForm.AutoScaleMode = AutoScaleMode.Font;
        }

        public static void SetScalingIfNeeded(Form oForm)
        {
            if (ScalingRequired())
            {
                SetScaling(oForm);
            }
        }

        #region Size
        /// <summary>
        /// Widens the control to hold its text.
        /// </summary>
        public static void adjustWidth(Control oControl)
        {
            oControl.Width = Math.Max(oControl.Width, oControl.GetPreferredSize(Size.Empty).Width);
        }

        /// <summary>
        /// Scales the control's width by the DPI factor times fScale.
        /// </summary>
        public static void adjustWidth(Control oControl, float fScale)
        {
            oControl.Width = getRelativeFontintValue(oControl.Width, fScale);
        }

        /// <summary>
        /// Makes the control tall enough for its text.
        /// </summary>
        public static void adjustHeight(Control oControl)
        {
            oControl.Height = Math.Max(oControl.Height, oControl.GetPreferredSize(new Size(oControl.Width, 0)).Height);
        }

        public static void adjustWidthHeight(Control oControl)
        {
            adjustWidth(oControl);
            adjustHeight(oControl);
        }
        #endregion

        #region Position
        /// <summary>
        /// Puts the control below oAbove, iOffset pixels from its bottom.
        /// </summary>
        public static void adjustTop(Control oControl, Control oAbove, int iOffset)
        {
            oControl.Top = oAbove.Bottom + iOffset;
        }

        /// <summary>
        /// Puts the control right of oLeft, iOffset pixels from its right edge (a negative offset
        /// of the control's width aligns the two right edges).
        /// </summary>
        public static void adjustLeft(Control oControl, Control oLeft, int iOffset)
        {
            oControl.Left = oLeft.Right + iOffset;
        }

        /// <summary>
        /// Puts the control left of oRight, iGap pixels apart.
        /// </summary>
        public static void adjustToLeft(Control oControl, Control oRight, int iGap)
        {
            oControl.Left = oRight.Left - oControl.Width - iGap;
        }
        #endregion

        #region Form
        /// <summary>
        /// Grows the form to hold oBottom with a margin below it.
        /// </summary>
        public static void adjustFormHeight(Form oForm, Control oBottom)
        {
            int iHeight = oBottom.Bottom + getRelativeFontintValue(iFORM_MARGIN);
            if (oForm.ClientSize.Height < iHeight)
            {
                oForm.ClientSize = new Size(oForm.ClientSize.Width, iHeight);
            }
        }

        /// <summary>
        /// Grows the form to hold oRight with a margin beside it.
        /// </summary>
        public static void adjustFormWidth(Form oForm, Control oRight)
        {
            int iWidth = oRight.Right + getRelativeFontintValue(iFORM_MARGIN);
            if (oForm.ClientSize.Width < iWidth)
            {
                oForm.ClientSize = new Size(iWidth, oForm.ClientSize.Height);
            }
        }

        public static void adjustFormWidthHeight(Form oForm, Control oRight, Control oBottom)
        {
            adjustFormWidth(oForm, oRight);
            adjustFormHeight(oForm, oBottom);
        }
        #endregion
    }
}
