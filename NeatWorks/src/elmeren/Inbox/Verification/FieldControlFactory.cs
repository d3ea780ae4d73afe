/*
 * Builds the editor control for one verification grid field. The descriptor's control type picks
 * the editor kind, and the same descriptor sets its length, read-only state, formats and buttons.
 * GetControl is the single entry point, and each private Create method returns a ready control
 * with its event handlers already attached. Those handlers run on user input: some combo boxes
 * show a balloon tip on entry, check boxes copy their state into Tag, and calculator and date
 * editors reset or clear out-of-range values. All members are static, and every calculator editor
 * shares one static flag that stops nested value-change handling.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using com.elmeren.gui.forms;
using com.elmeren.gui.forms.tips;
using com.elmeren.state;
using com.elmeren.utilities;
using ElmeRen.Inbox.Controls;

namespace ElmeRen.Inbox.Verification
{
    class FieldControlFactory
    {

        #region CONST

        /// <summary>
        /// Width for the drop-down button of combo, date and calculator editors, so the button
        /// stays narrow beside the text.
        /// </summary>
        private const byte byBUTTON_WIDTH = 6;
        #endregion

        #region STATIC FIELDS
        /// <summary>
        /// Set while calcEdit_EditValueChanging runs. It is shared by every CalcEdit created here,
        /// not kept per control.
        /// </summary>
        private static bool _calcEditValidating = false;
        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Casts the descriptor's numeric ControlTypeId to the field type enum and dispatches on
        /// it. A value that matches no listed case, including one outside the enum, yields a plain
        /// text editor.
        /// </summary>
        public static Control GetControl(ccGridDescriptor gridDescriptor)
        {
            switch ((com.elmeren.gui.utilities.FieldMapper.FieldTypes)gridDescriptor.ControlTypeId)
            {
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.TextField:
                    {
                        return CreateTextEdit(gridDescriptor);
                    }
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.ComboBox:
                    {
                        return CreateComboBoxEdit(gridDescriptor);
                    }
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.CheckBox:
                    {
                        return CreateCheckEdit(gridDescriptor);
                    }
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.Spinner:
                    {
                        return CreateSpinEdit(gridDescriptor);
                    }
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.DateEdit:
                    {
                        return CreateDateEdit(gridDescriptor);
                    }
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.CalcEdit:
                    {
                        return CreateCalcEdit(gridDescriptor);
                    }
                case com.elmeren.gui.utilities.FieldMapper.FieldTypes.PicEdit:
                    {
                        // The picture editor takes no settings from the descriptor, so read-only
                        // state and length do not apply to it.
                        return CreatePicEdit();
                    }
                default:
                    {
                        return CreateTextEdit(gridDescriptor);
                    }
            }
        }

        #endregion

        #region PRIVATE METHODS

        private static Control CreateSpinEdit(ccGridDescriptor gridDescriptor)
        {
            SpinEdit spinEditControl = new SpinEdit();
            spinEditControl.Properties.MaxLength = gridDescriptor.FieldLength;
            spinEditControl.Properties.ReadOnly = gridDescriptor.ReadOnly;
            return spinEditControl;
        }

        private static Control CreatePicEdit()
        {
            return new PictureEdit();
        }

        private static Control CreateTextEdit(ccGridDescriptor gridDescriptor)
        {
            TextEdit textEdit = new TextEdit();
            textEdit.Properties.MaxLength = gridDescriptor.FieldLength;
            textEdit.Properties.ReadOnly = gridDescriptor.ReadOnly;
            return textEdit;
        }

        private static Control CreateComboBoxEdit(ccGridDescriptor gridDescriptor)
        {
            // The field name must match an enumObjectTypes member, ignoring case; otherwise
            // Enum.Parse throws and no control is returned.
            enumObjectTypes objectType = (enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), gridDescriptor.FieldName, true);

            NRListComboBoxEdit nrListComboBoxEdit = new NRListComboBoxEdit(objectType);
            nrListComboBoxEdit.Properties.ButtonsStyle = BorderStyles.Office2003;

            // Descriptors 172 and 221 take their own path and return early, so they skip the
            // list-manageability, auto-complete and balloon-tip setup below. Typing is hidden and
            // the list opens on double-click. When the field is read-only, the list never opens
            // and its buttons are removed.
            if (gridDescriptor.DescriptorId == 172 || gridDescriptor.DescriptorId == 221)
            {
                nrListComboBoxEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
                nrListComboBoxEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                nrListComboBoxEdit.Properties.ReadOnly = gridDescriptor.ReadOnly;
                if (gridDescriptor.ReadOnly)
                {
                    nrListComboBoxEdit.Properties.ShowDropDown = ShowDropDown.Never;
                    nrListComboBoxEdit.Properties.Buttons.Clear();
                }
                nrListComboBoxEdit.Enter += new EventHandler(TaxCategoryPopupContainerEdit_Enter);
                return nrListComboBoxEdit;
            }

            // A list that cannot be managed only lets the user pick an existing entry, so typing
            // is hidden. A manageable list accepts typed text up to the field length.
            if (!ccObjectManager.getListManager().isListManageable((enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), gridDescriptor.FieldName, true)))
            {
                nrListComboBoxEdit.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
                nrListComboBoxEdit.Properties.ShowDropDown = ShowDropDown.DoubleClick;
            }
            else
                nrListComboBoxEdit.Properties.MaxLength = gridDescriptor.FieldLength;


            // Buttons[0] is the drop-down button. It is removed for read-only fields and narrowed
            // otherwise.
            if (gridDescriptor.ReadOnly)
                nrListComboBoxEdit.Properties.Buttons.Clear();
            else
                nrListComboBoxEdit.Properties.Buttons[0].Width = byBUTTON_WIDTH;

            nrListComboBoxEdit.Properties.AutoComplete = true;

            // Only payment type, vendor name and received-from or sent-to lists get an entry tip;
            // other combo boxes get none.
            if (objectType.Equals(enumObjectTypes.PaymentTypeId))
            {
                nrListComboBoxEdit.Properties.Enter += new EventHandler(PaymentTypeComboBox_Enter);
            }
            else if (objectType.Equals(enumObjectTypes.VendorNameId))
            {
                nrListComboBoxEdit.Properties.Enter += new EventHandler(VendorComboBox_Enter);
            }
            else if (objectType.Equals(enumObjectTypes.ReceivedFromId) ||
                     objectType.Equals(enumObjectTypes.SentToId))
            {
                nrListComboBoxEdit.Properties.Enter += new EventHandler(ReceivedFromSentToComboBox_Enter);
            }

            return nrListComboBoxEdit;
        }

        private static Control CreateCheckEdit(ccGridDescriptor gridDescriptor)
        {
            // The later Size assignment of 17 by 17 is the one that takes effect. Tag starts as
            // "False", so anything reading Tag sees a value before the box is ever clicked.
            CheckBox checkBoxControl = new CheckBox();
            checkBoxControl.BackColor = Color.Transparent;
            checkBoxControl.Margin = new Padding(4, 4, 4, 4);
            checkBoxControl.Size = new System.Drawing.Size(299, 26);
            checkBoxControl.TabIndex = 5;
            checkBoxControl.Enabled = !gridDescriptor.ReadOnly;
            checkBoxControl.CheckedChanged += new System.EventHandler(checkBox_CheckedChanged);
            checkBoxControl.Text = string.Empty;
            checkBoxControl.FlatStyle = FlatStyle.Flat;
            checkBoxControl.Size = new System.Drawing.Size(17, 17);
            checkBoxControl.Checked = false;
            checkBoxControl.Tag = false.ToString();
            return checkBoxControl;

        }

        private static Control CreateDateEdit(ccGridDescriptor gridDescriptor)
        {
            // Invalid input becomes a null value rather than an error. Null date and null text are
            // both null, so an empty field shows nothing.
            DateEdit dateEdit = new DateEdit();
            dateEdit.Properties.ButtonsStyle = BorderStyles.Office2003;
            dateEdit.Properties.Buttons[0].Width = byBUTTON_WIDTH;
            dateEdit.Properties.DateOnError = DevExpress.XtraEditors.Controls.DateOnError.Null;
            dateEdit.Properties.NullDate = null;
            dateEdit.Properties.NullText = null;

            // Creation and modification stamps use the general pattern "G", which includes the
            // time, for both display and edit, with room for 22 characters. Other dates display
            // with the short date pattern "d" and take their length from the descriptor.
            if (gridDescriptor.FieldName.Equals("DateCreated") || gridDescriptor.FieldName.Equals("DateModified"))
            {
                dateEdit.Properties.DisplayFormat.FormatString = "G";
                dateEdit.Properties.EditFormat.FormatString = "G";
                dateEdit.Properties.MaxLength = 22;
            }
            else
            {
                dateEdit.Properties.DisplayFormat.FormatString = "d";
                dateEdit.Properties.MaxLength = gridDescriptor.FieldLength;
            }

            if (gridDescriptor.ReadOnly)
            {
                dateEdit.Properties.Buttons.Clear();
                dateEdit.Properties.ReadOnly = gridDescriptor.ReadOnly;
            }

            // Validation clears dates that fail to parse or fall out of range.
            dateEdit.Validating += new CancelEventHandler(dateEdit_Validating);

            return dateEdit;
        }

        private static Control CreateCalcEdit(ccGridDescriptor gridDescriptor)
        {

            CalcEdit calcEdit = new CalcEdit();
            calcEdit.Properties.ButtonsStyle = BorderStyles.Office2003;
            calcEdit.Properties.Buttons[0].Width = byBUTTON_WIDTH;

            // A read-only calculator loses its button and never shows the calculator popup.
            if (gridDescriptor.ReadOnly)
            {
                calcEdit.Properties.Buttons.Clear();
                calcEdit.Properties.ShowDropDown = ShowDropDown.Never;
            }

            // Values display as currency with two decimals and edit as a plain two-decimal number;
            // for 1234.5 the edit text becomes 1234.50.
            calcEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            calcEdit.Properties.DisplayFormat.FormatString = "C2";
            calcEdit.Properties.EditFormat.FormatType = FormatType.Numeric;
            calcEdit.Properties.EditFormat.FormatString = "F2";

            calcEdit.Properties.MaskData.BeepOnError = false;

            calcEdit.Properties.MaxLength = gridDescriptor.FieldLength;

            // Three handlers work together. Formatting rounds the stored value to two places,
            // changing rejects amounts past the limits with a message, and validating resets empty
            // or out-of-range text to 0.
            calcEdit.FormatEditValue += new DevExpress.XtraEditors.Controls.ConvertEditValueEventHandler(calcEdit_FormatEditValue);
            calcEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(calcEdit_EditValueChanging);
            calcEdit.Validating += new CancelEventHandler(calcEdit_Validating);

            return calcEdit;
        }

        // Listen for the CheckedChanged event for the checkbox control
        // and pass the value on via the tag object
        private static void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cbSender = (CheckBox)sender;
            // bool.ToString gives "True" or "False", so after any click Tag holds one of these two
            // strings.
            cbSender.Tag = cbSender.Checked.ToString();
        }


        #region ENTER
        private static void PaymentTypeComboBox_Enter(object sender, EventArgs e)
        {
            // The using block disposes the tip once ShowTip returns.
            using (ccBalloonTip balloonTip = GetBallonTip("PAYMENT_TYPE_CC_DIGITS"))
            {
                balloonTip.ShowTip(sender as Control);
            }
        }

        private static void VendorComboBox_Enter(object sender, EventArgs e)
        {
            using (ccBalloonTip balloonTip = GetBallonTip("SAVE_VENDOR_NAME_INFO"))
            {
                balloonTip.ShowTip(sender as Control);
            }
        }


        private static void TaxCategoryPopupContainerEdit_Enter(object sender, EventArgs e)
        {
            using (ccBalloonTip balloonTip = GetBallonTip("TAX_CATEGORY_INFO"))
            {
                balloonTip.ShowTip(sender as Control);
            }
        }

        private static void ReceivedFromSentToComboBox_Enter(object sender, EventArgs e)
        {
            // The tip text names the two fields in fixed English. Each literal "Sent To" and
            // "Received From" is replaced with the display name the document descriptor manager
            // holds for that field. For example, if the sent-to field is displayed as Payee, the
            // phrase Sent To in the message becomes Payee.
            ccFormTip formTip = ccObjectManager.getFormTipManager().getFormTipByFormName("SENT_TO_RECEIVED_FROM");

            com.elmeren.gui.forms.ccGridDescriptorManager docDescriptor = ccObjectManager.getGridDescriptorManager(enumObjectTypes.DDMDocumentDescriptorManager);

            String message = formTip.FormMessage;
            message = message.Replace("Sent To", docDescriptor.GetDescriptor(enumObjectTypes.SentToId.ToString()).DisplayName);
            message = message.Replace("Received From", docDescriptor.GetDescriptor(enumObjectTypes.ReceivedFromId.ToString()).DisplayName);

            using (ccBalloonTip balloonTip = new ccBalloonTip(formTip, message))
            {
                balloonTip.ShowTip(sender as Control);
            }
        }
        #endregion

        private static ccBalloonTip GetBallonTip(string formName)
        {
            // Looks up the tip by form name and wraps it in a balloon. The caller owns the
            // returned tip and disposes it.
            ccFormTip formTip = ccObjectManager.getFormTipManager().getFormTipByFormName(formName);
            return new ccBalloonTip(formTip);
        }

        private static void calcEdit_FormatEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            // Acts only on a CalcEdit with a non-null value. Text that does not parse as a decimal
            // counts as 0.
            if (e != null && e.Value != null &&
                sender != null && sender is CalcEdit)
            {
                CalcEdit calcEdit = (CalcEdit)sender;

                decimal originalValue;
                if (!decimal.TryParse(e.Value.ToString(), out originalValue))
                    originalValue = 0;

                // Writes back only when the control's value differs from the formatted one. It
                // rounds to two places with the default to-even rule, so 12.345 is stored as 12.34
                // and 12.355 as 12.36.
                if (calcEdit.Value != originalValue)
                    calcEdit.EditValue = Math.Round(originalValue, 2);
            }
        }

        private static void calcEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Returns at once when the flag is already set, so a nested call raised while this
            // handler is running is ignored.
            if (_calcEditValidating) return; // recursive call

            _calcEditValidating = true;

            decimal newValue;
            // A null or unparsable value counts as 0, which is within range and is accepted.
            if (!decimal.TryParse(Convert.ToString(e.NewValue), out newValue))
                newValue = 0;

            // The limits are plus and minus 9,999,999,999.99. For 10000000000 the user is told,
            // the pending value is set to 0, and the change is cancelled, so the previous value
            // stays.
            if (newValue > (decimal)(9999999999.99))
            {
                MessageBox.Show("Please enter an amount value under $9,999,999,999.99 to continue.", "Amount Too Large");
                e.NewValue = 0;
                e.Cancel = true;
            }
            else if (newValue < (decimal)(-9999999999.99))
            {
                MessageBox.Show("Please enter an amount value over -$9,999,999,999.99 to continue.", "Amount Too Large");
                e.NewValue = 0;
                e.Cancel = true;
            }

            // The flag is cleared on both paths, so the next edit is checked again.
            _calcEditValidating = false;
        }

        private static void calcEdit_Validating(object sender, CancelEventArgs e)
        {
            CalcEdit calcEdit = (CalcEdit)sender;
            // Catches what EditValueChanging let through: empty text, or a value past either
            // limit, is replaced by 0, so the field never leaves validation empty.
            if (calcEdit.Text.Length == 0 || calcEdit.Value > (decimal)(9999999999.99) || calcEdit.Value < (decimal)(-9999999999.99))
                calcEdit.Text = "0";
        }

        private static void dateEdit_Validating(object sender, CancelEventArgs e)
        {
            // Ensure that the date is within range
            DateEdit dateEdit = (DateEdit)sender;

            try
            {
                // Text that fails to parse, including an empty string, throws and lands in the
                // catch, which clears the field.
                if (dateEdit.Text == null)
                    return;

                DateTime dateEntered = DateTime.Parse(dateEdit.Text);

                // Accepts only dates within 100 years before or after the current moment. A date
                // 150 years ahead is cleared, while one 99 years ahead is kept.
                if (dateEntered.CompareTo(DateTime.Now.AddYears(100)) > 0 || dateEntered.CompareTo(DateTime.Now.AddYears(-100)) < 0)
                    dateEdit.Text = null;
            }
            catch (Exception)
            {
                dateEdit.Text = null;
            }
        }

        #endregion
    }
}
