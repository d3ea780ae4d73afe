/*
 * Turns grid descriptors into the parts a data grid needs: a typed DataColumn for the backing
 * table, and a configured grid column whose in-place editor is chosen by the descriptor's control
 * type. Each editor is registered in the grid control's repository and wired to shared static
 * handlers. Some handlers show balloon tips when certain combo boxes or popups get focus, some
 * round and cap amounts in calculator editors, and one clears out-of-range dates. GetGridColumn
 * also writes the finished column back onto the descriptor it was given. A static flag keeps the
 * amount check from running again while it is already running.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using com.elmeren.datamodel;
using com.elmeren.gui.controls;
using com.elmeren.gui.forms;
using com.elmeren.gui.forms.tips;
using com.elmeren.state;
using com.elmeren.utilities;

namespace com.elmeren.gui.utilities
{
    internal static class FieldMapper
	{
		#region Enums

		/// <summary>
		/// Cast from a descriptor's ControlTypeId to choose the editor; None and any value not
		/// listed reach the plain text editor in the default branch.
		/// </summary>
		public enum FieldTypes : int
		{
			CheckBox = 0,
			TextField = 1,
			ComboBox = 2,
			CalcEdit = 3,
			Spinner = 4,
			DateEdit = 5,
            PicEdit = 6,
			None = 7
		};

        /// <summary>
        /// Values of a descriptor's DataTypeId, numbered with a gap at 2; only these nine ids are
        /// keys in the type table below.
        /// </summary>
        public enum DataTypes : int
		{
            Boolean = 0,
            Text = 1,
            Float = 3,
            Integer = 4,
            Date = 5,
            Pic = 6,
            ID = 7,
            Object = 8,
            Decimal = 9
		};

		#endregion

		public const int iMAX_CHARS_IN_CELL = 50;
        public const int iMAX_NUMS_IN_CELL = 10;

		/// <summary>
		/// Width, in pixels, given to the drop-down button of combo, date and calculator editors so
		/// the button takes little room in a cell.
		/// </summary>
		private const byte byBUTTON_WIDTH = 6;

        /// <summary>
        /// Maps each DataTypes value, as int, to the .NET type a DataColumn should hold; it is
        /// filled once by the static constructor and only read afterwards.
        /// </summary>
        private static readonly Dictionary<int, System.Type> _systemDataTypes;

        /// <summary>
        /// Set while calcEdit_EditValueChanging runs, so a nested call that arrives meanwhile
        /// returns at once without checking or showing a second message.
        /// </summary>
        private static bool _calcEditValidating;

        /// <summary>
        /// Runs once before the class is first used, so the table is complete before any column is
        /// built.
        /// </summary>
        static FieldMapper()
        {
            _systemDataTypes = new Dictionary<int, Type>();

            _systemDataTypes.Add((int)DataTypes.Boolean, typeof(bool));
            _systemDataTypes.Add((int)DataTypes.Text, typeof(string));
            _systemDataTypes.Add((int)DataTypes.Float, typeof(float));
            _systemDataTypes.Add((int)DataTypes.Integer, typeof(int));
            _systemDataTypes.Add((int)DataTypes.Date, typeof(DateTime));
            _systemDataTypes.Add((int)DataTypes.Pic, typeof(System.Drawing.Bitmap));
            _systemDataTypes.Add((int)DataTypes.ID, typeof(ccID));
            _systemDataTypes.Add((int)DataTypes.Object, typeof(object));
            _systemDataTypes.Add((int)DataTypes.Decimal, typeof(decimal)); 
        }

        /// <summary>
        /// The column takes its name from the descriptor and its type from the table above by
        /// DataTypeId; an id with no entry throws KeyNotFoundException.
        /// </summary>
        public static DataColumn GetDataTableColumn(ccGridDescriptor gridDescriptor)
        {
            DataColumn column = new DataColumn();

            column.ColumnName = gridDescriptor.FieldName;
            column.DataType = _systemDataTypes[gridDescriptor.DataTypeId];

            // A column named TotalAmount is always typed decimal, whatever its descriptor says; a
            // Float id, which would give float, still yields decimal here.
            if (column.ColumnName.Equals("TotalAmount")) column.DataType = typeof (Decimal);   

            return column;
        }

		/// <summary>
		/// Fills in the caller's grid column from the descriptor, then builds and configures an
		/// editor by control type and registers it with the grid control's repository. It then
		/// applies fixed settings for a few special field names and returns the same column
		/// instance it was given.
		/// </summary>
		public static GridColumn GetGridColumn(enumObjectTypes gridObjectType, ccGridDescriptor gridDescriptor, ccGridColumn gridColumn, GridControl gridControl)
		{
			gridColumn.FieldName = gridDescriptor.FieldName;
			gridColumn.VisibleIndex = gridDescriptor.ColumnOrder;
			gridColumn.Caption = gridDescriptor.DisplayName;
			gridColumn.Width = gridDescriptor.ColumnWidth;
			gridColumn.HeaderStyleName = "ColumnHeader";

			if(gridDescriptor.ReadOnly)
			{
				// Adds the read-only flag to the column's existing options rather than replacing
				// them.
				gridColumn.Options |= ColumnOptions.ReadOnly;
			}

            switch ((FieldTypes)gridDescriptor.ControlTypeId)
			{
				case FieldTypes.TextField:
				{
					RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
					gridControl.RepositoryItems.Add(textEdit);
					textEdit.MaxLength = gridDescriptor.FieldLength;
					gridColumn.ColumnEdit = textEdit;
					gridColumn.MinWidth = 30;
					break;
				}
				case FieldTypes.ComboBox:
				{
                    // Only the TaxScheduleId field gets the popup control built from the
                    // descriptor; every other combo field gets the persistent combo box in the
                    // else branch.
                    if (gridDescriptor.FieldName.Equals("TaxScheduleId"))
					{
						ccRepositoryListPopupControl popup = new ccRepositoryListPopupControl(gridDescriptor);

						popup.ButtonsStyle = BorderStyles.Flat;
						popup.ShowDropDown = ShowDropDown.SingleClick;

                        if (gridDescriptor.FieldName.Equals("TaxScheduleId"))
						{
							popup.TextEditStyle = TextEditStyles.DisableTextEditor;
						}
						else
						{
							popup.TextEditStyle = TextEditStyles.Standard;
						}

						// A read-only popup also loses its buttons and never drops down, so its
						// value can only be shown.
						if(gridDescriptor.ReadOnly)
						{
							popup.ReadOnly = gridDescriptor.ReadOnly;
							popup.ShowDropDown = ShowDropDown.Never;
							popup.Buttons.Clear();
						}
                        // In the recycle bin and digital-document container grids no focus handler
                        // is attached; elsewhere, entering the editor can show the tax category
                        // tip.
                        if (gridObjectType != enumObjectTypes.RecycleBin && gridObjectType != enumObjectTypes.DigitalDocContainer) {
                            popup.Enter += new EventHandler(TaxCategoryPopupContainerEdit_Enter);
                        }
                        
						gridControl.RepositoryItems.Add(popup);

						gridColumn.ColumnEdit = popup;
					}
                    else //ComboBox
					{
						ccPersistentComboBox textEdit = new ccPersistentComboBox();

						textEdit.ButtonsStyle = BorderStyles.Flat;						

						// The field name is parsed case-insensitively as an enumObjectTypes
						// member, and Enum.Parse throws ArgumentException if none matches. Lists
						// that the list manager does not report as manageable get a pick-only
						// editor that opens on one click. Manageable lists allow typing up to the
						// field length.
						if(!ccObjectManager.getListManager().isListManageable((enumObjectTypes)Enum.Parse(typeof(enumObjectTypes), gridDescriptor.FieldName, true)))
						{
							textEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
							textEdit.ShowDropDown = ShowDropDown.SingleClick;
						}
						else
						{
							textEdit.MaxLength = gridDescriptor.FieldLength;
						}

						if (gridDescriptor.ReadOnly)
						{
							textEdit.Buttons.Clear();
						}
						else
						{
							// Buttons[0] is the drop-down button; it is only narrowed when the
							// buttons were kept.
							textEdit.Buttons[0].Width = byBUTTON_WIDTH;
						}						

						textEdit.AutoComplete = true;

                        // Three groups of fields get a focus handler that may show a balloon tip;
                        // ReceivedFromId and SentToId share one handler.
                        if (gridDescriptor.FieldName.Equals("PaymentTypeId"))
						{
							textEdit.Enter += new EventHandler(PaymentTypeComboBox_Enter);
						}
                        else if (gridDescriptor.FieldName.Equals("VendorNameId"))
						{
							textEdit.Enter += new EventHandler(VendorComboBox_Enter);
                        }
                        else if (gridDescriptor.FieldName.Equals("ReceivedFromId") || gridDescriptor.FieldName.Equals("SentToId"))
                        {
                            textEdit.Enter += new EventHandler(ReceivedFromSentToComboBox_Enter);
                        }

						gridControl.RepositoryItems.Add(textEdit);

						gridColumn.ColumnEdit = textEdit;
					}
					break;
				}
				case FieldTypes.CheckBox:
				{
					RepositoryItemCheckEdit checkBox = new RepositoryItemCheckEdit();
                    checkBox.Style.BackColor = Color.WhiteSmoke;
                    
                    // The nr_cb_select column draws pictures instead of a check mark: a red pin
                    // when checked and a grey one when not, with AutoHeight turned off.
                    if (gridDescriptor.FieldName.CompareTo("nr_cb_select") == 0)
                    {
                        checkBox.CheckStyle = CheckStyles.UserDefined;
                        checkBox.PictureChecked = Properties.Resources.ThumbTackRed;
                        checkBox.PictureUnchecked = Properties.Resources.ThumbTackGrey;
                        checkBox.AutoHeight = false;
                    }
                    else
                    {
                        checkBox.CheckStyle = ~CheckStyles.Style1;
                    }

                    //Have to use image because CheckBox GridControl element
                    //does not display background color properly.
                 

					gridControl.RepositoryItems.Add(checkBox);

					// -1 keeps the check box out of any radio group, so each cell toggles on its
					// own.
					checkBox.RadioGroupIndex = -1;
					
					gridColumn.ColumnEdit = checkBox;
					break;
				}
				case FieldTypes.Spinner:
				{
					RepositoryItemSpinEdit spinner = new RepositoryItemSpinEdit();
					
					gridControl.RepositoryItems.Add(spinner);

					spinner.MaxLength = gridDescriptor.FieldLength;

					gridColumn.ColumnEdit = spinner;
					break;
				}
				case FieldTypes.DateEdit:
				{
					RepositoryItemDateEdit dateEdit = new RepositoryItemDateEdit();
					dateEdit.Buttons[0].Width = byBUTTON_WIDTH;

					dateEdit.ButtonsStyle = BorderStyles.Flat;

					dateEdit.DateOnError = DateOnError.ReturnValue;
					dateEdit.NullDate = null;
					dateEdit.NullText = null;

					// Creation and modification fields show date and time ("G"); every other date
					// field shows the short date ("d") and takes its length from the descriptor.
					if (gridDescriptor.FieldName.Equals("DateCreated") || gridDescriptor.FieldName.Equals("DateModified")) 
					{
						dateEdit.DisplayFormat.FormatString = "G";
						dateEdit.EditFormat.FormatString    = "G";

						// if the following statement ever gets changed the number 22 will have to change. 
						// it is an estimate of the maximum number of characters that will ever be used to
						// display the formatted date. ("11/11/2007 11:11:11 AM.ToString().Length")
						dateEdit.MaxLength = 22;  
					}
					else
					{		
						dateEdit.DisplayFormat.FormatString = "d";
						dateEdit.MaxLength = gridDescriptor.FieldLength;
					}

					gridControl.RepositoryItems.Add(dateEdit);

					gridColumn.ColumnEdit = dateEdit;

					// The handler is attached to the repository item itself, so every cell editor
					// made from it runs the range check when it is left.
					gridColumn.ColumnEdit.Validating += new System.ComponentModel.CancelEventHandler(dateEdit_Validating);

					if (gridDescriptor.ReadOnly) 
					{
						dateEdit.Buttons.Clear();
					}

					break;
				}
				case FieldTypes.CalcEdit:
				{
					RepositoryItemCalcEdit calcEdit = new RepositoryItemCalcEdit();
					calcEdit.Buttons[0].Width = byBUTTON_WIDTH;

					calcEdit.ButtonsStyle = BorderStyles.Flat;

					if (gridDescriptor.ReadOnly)
					{
						calcEdit.Buttons.Clear();
						calcEdit.ShowDropDown = ShowDropDown.Never;
					}

					gridControl.RepositoryItems.Add(calcEdit);
                    // The column and the editor both display amounts as currency with two decimals
                    // ("C2"), while editing uses a plain two-decimal number ("F2").
                    gridColumn.DisplayFormat.FormatType = FormatType.Numeric;
                    gridColumn.DisplayFormat.FormatString = "C2";

                    calcEdit.DisplayFormat.FormatType = FormatType.Numeric;
                    calcEdit.DisplayFormat.FormatString = "C2";

                    calcEdit.EditFormat.FormatType = FormatType.Numeric;
                    calcEdit.EditFormat.FormatString = "F2";

                    calcEdit.MaskData.BeepOnError = false;
                    // FormatEditValue rounds amounts to two places, EditValueChanging rejects
                    // amounts that are too large, and Validating resets empty or out-of-range text
                    // to 0 when the cell is left.
                    calcEdit.FormatEditValue += cle_FormatEditValue;

                    calcEdit.MaxLength = gridDescriptor.FieldLength;
                    calcEdit.EditValueChanging += calcEdit_EditValueChanging;
					gridColumn.ColumnEdit = calcEdit;
					gridColumn.ColumnEdit.Validating += new System.ComponentModel.CancelEventHandler(calcEdit_Validating);
					break;
				}
                // Pictures stretch to fill the cell; the column can be filtered but not sorted,
                // and its width is fixed at 40.
                case FieldTypes.PicEdit:
                {
                    RepositoryItemPictureEdit pictureEdit = new RepositoryItemPictureEdit();
                    pictureEdit.SizeMode = PictureSizeMode.Stretch;
                    gridControl.RepositoryItems.Add(pictureEdit);
                    gridColumn.ColumnEdit = pictureEdit;
                    gridColumn.Options |= ColumnOptions.CanFilter;
                    gridColumn.Options &= ~ColumnOptions.CanSorted;
					gridColumn.Width = 40;
					gridColumn.MinWidth = 40;
					break;
				}
				#region Default/None
				default:
				{
					RepositoryItemTextEdit textEdit = new RepositoryItemTextEdit();
					gridControl.RepositoryItems.Add(textEdit);
					textEdit.MaxLength = gridDescriptor.FieldLength;
					gridColumn.ColumnEdit = textEdit;
					break;
				}
				#endregion
			}

			// Stores the configured column on the descriptor, so the descriptor refers to the grid
			// column built for it.
			gridDescriptor.Grid_Column = gridColumn;

            // These special names override widths, captions and options set above, so this block
            // must stay after the switch.
            if (gridDescriptor.FieldName.CompareTo("row_counter") == 0)
            {
                //row_counter - Automatically generated. Not accountable.
                gridColumn.Width = 12;
                gridColumn.Options &= ~ColumnOptions.Sorted;
            }
            else if (gridDescriptor.FieldName.CompareTo("nr_cb_select") == 0)
            {
                //nr_cb_select - To enable attach search functionality.
                gridColumn.Width = 24;
                gridColumn.Caption = "  "+ gridColumn.Caption;
                gridColumn.Options |= ColumnOptions.CanFilter;
                gridColumn.Options &= ~ColumnOptions.CanSorted;
                gridColumn.Options &= ~ColumnOptions.Sorted;
            }
            else if (gridDescriptor.FieldName.CompareTo("Image") == 0)
            {
                gridColumn.Width = 24;
                gridColumn.Caption = "  "+ gridColumn.Caption;
                gridColumn.Options |= ColumnOptions.CanFilter;
                gridColumn.Options &= ~ColumnOptions.CanSorted;
                gridColumn.Options &= ~ColumnOptions.Sorted;
            }

			return gridColumn;
		}

		#region ColumnEditorEvents

		/// <summary>
		/// Each focus handler passes its field's object type and the focused editor to
		/// ShowInGridBalloonTip.
		/// </summary>
		private static void PaymentTypeComboBox_Enter(object sender, EventArgs e) 
		{
			ShowInGridBalloonTip(enumObjectTypes.PaymentTypeId, sender as Control);
		}

		private static void VendorComboBox_Enter(object sender, EventArgs e)
		{
			ShowInGridBalloonTip(enumObjectTypes.VendorNameId, sender as Control);
		}

		private static void TaxCategoryPopupContainerEdit_Enter(object sender, EventArgs e)
		{
			ShowInGridBalloonTip(enumObjectTypes.TaxScheduleId, sender as Control);
		}

        /// <summary>
        /// Both the ReceivedFromId and SentToId editors use this handler and pass ReceivedFromId,
        /// which maps to the same tip as SentToId.
        /// </summary>
        private static void ReceivedFromSentToComboBox_Enter(object sender, EventArgs e)
        {
            ShowInGridBalloonTip(enumObjectTypes.ReceivedFromId, sender as Control);
        }

		#endregion

		/// <summary>
		/// Looks up the tip for the field and shows it on the control only if a tip exists and is
		/// set to display. A null control throws, which also happens when the event sender is not a
		/// Control.
		/// </summary>
		private static void ShowInGridBalloonTip(enumObjectTypes eFieldObjectType, Control oControl)
		{
			if(oControl == null)
			{
				throw new ArgumentNullException("oControl");
			}

			ccFormTip formTip = GetFormTip(eFieldObjectType);
					
			if (formTip != null && formTip.Display) 
			{
				ccBalloonTip balloonTip;

                // For the received-from and sent-to tip, the literal phrases "Sent To" and
                // "Received From" in the message are replaced by the display names the document
                // grid currently gives those fields. A renamed column therefore shows its own name
                // in the tip.
                if (eFieldObjectType == enumObjectTypes.ReceivedFromId || eFieldObjectType == enumObjectTypes.SentToId)
                {
                    ccGridDescriptorManager ddmGridDescriptorManager = ccObjectManager.getGridDescriptorManager(enumObjectTypes.DDMDocumentDescriptorManager);

                    string sFormMessage = formTip.FormMessage;
                    sFormMessage = sFormMessage.Replace("Sent To", ddmGridDescriptorManager.GetDescriptor("SentToId").DisplayName);
                    sFormMessage = sFormMessage.Replace("Received From", ddmGridDescriptorManager.GetDescriptor("ReceivedFromId").DisplayName);

                    balloonTip = new ccBalloonTip(formTip, sFormMessage);
                }
                else
                {
                    balloonTip = new ccBalloonTip(formTip);
                }

                balloonTip.ShowTip(oControl);
			}
		}

		/// <summary>
		/// Maps a field type to its tip by form name; any other type throws
		/// NotImplementedException, so only the fields wired to the focus handlers above may be
		/// passed in.
		/// </summary>
		private static ccFormTip GetFormTip(enumObjectTypes eFieldObjectType)
		{
			switch(eFieldObjectType)
			{
				case enumObjectTypes.PaymentTypeId:
                    return ccObjectManager.getFormTipManager().getFormTipByFormName("PAYMENT_TYPE_CC_DIGITS");
				case enumObjectTypes.VendorNameId:
					return ccObjectManager.getFormTipManager().getFormTipByFormName("SAVE_VENDOR_NAME_INFO");
				case enumObjectTypes.TaxScheduleId:
					return ccObjectManager.getFormTipManager().getFormTipByFormName("TAX_CATEGORY_INFO");
                case enumObjectTypes.ReceivedFromId:
                case enumObjectTypes.SentToId:
					return ccObjectManager.getFormTipManager().getFormTipByFormName("SENT_TO_RECEIVED_FROM");
				default:   
					throw new NotImplementedException(eFieldObjectType + " does not have a tip");
			}
		}

        #region Data Entry Validation

        /// <summary>
        /// Rounds an amount to two decimals whenever the editor formats its value. When the
        /// repository item raises it, the value is cast to decimal, so a boxed non-decimal throws
        /// InvalidCastException, and the result goes to the owning editor if one is active. When an
        /// editor raises it, text that does not parse becomes 0. Rounding is to even: 12.345 gives
        /// 12.34 and 12.346 gives 12.35.
        /// </summary>
        private static void cle_FormatEditValue(object sender, ConvertEditValueEventArgs e)
        {
            if (e != null && e.Value != null && sender != null)
            {
                if(sender is RepositoryItemCalcEdit) {
                    
                    RepositoryItemCalcEdit calcEditRepositoryItem = (RepositoryItemCalcEdit)sender;
                    if (calcEditRepositoryItem.OwnerEdit != null) 
                    {
                        calcEditRepositoryItem.OwnerEdit.EditValue = Math.Round((decimal)e.Value, 2);
                    }
                }
                else if (sender is CalcEdit) {

                    CalcEdit calcEdit = (CalcEdit)sender;
                   
                    decimal valueConverted;
                    if (!decimal.TryParse(e.Value.ToString(), out valueConverted))
                        valueConverted = 0m;

                    // The value is written back only when the parsed value differs from the
                    // editor's current one.
                    if (calcEdit.Value != valueConverted)
                    {
                        calcEdit.EditValue = Math.Round(valueConverted, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every change to a calculator cell, and text that does not parse counts as 0. A
        /// value beyond plus or minus 99,999,999.99 shows a message, sets the new value to 0 and
        /// cancels the change. For example, 100000000 is refused while 99999999.99 passes.
        /// </summary>
        private static void calcEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {

            //HACK: Allow user to set calcEdit with click on right edge of calecEdit.
            if (_calcEditValidating) 
            { 
                return; 
            }
            // Raised before the message box can appear, so a change that arrives while it is open
            // goes through unchecked.
            _calcEditValidating = true;
            decimal newValue;
            if (!decimal.TryParse(Convert.ToString(e.NewValue), out newValue)) 
            {
                newValue = 0m; 
            }

            //145521: only allow values of <=1M+
            if (newValue > 99999999.99m)
            {
                MessageBox.Show("Please enter an amount value under $1,000,000 to continue.", "Amount Too Large");
                e.NewValue = 0.0m;
                e.Cancel = true;
            }
            else if (newValue < -99999999.99m)
            {
                MessageBox.Show("Please enter an amount value over -$1,000,000 to continue.", "Amount Too Large");
                e.NewValue = 0.0m;
                e.Cancel = true;
            }

            //HACK: Allow user to set calcEdit with click on right edge of calecEdit.
            _calcEditValidating = false;
        }

        /// <summary>
        /// Runs when a calculator cell is left: empty text, or a value beyond plus or minus
        /// 99,999,999.99, is replaced by "0". The event is never cancelled, so the user can always
        /// leave the cell. The cast throws if the sender is not a CalcEdit.
        /// </summary>
        private static void calcEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CalcEdit calcEdit = (CalcEdit)sender;

            //145521: only allow values of <=1M+
            //SDK does not allow for values greater than this anyway and will try to cast GV_ControlValue to that.
            if (calcEdit.Text.Length == 0 || calcEdit.Value > 99999999.99m || calcEdit.Value < -99999999.99m)
            {
                calcEdit.Text = "0";
            }

        }

        /// <summary>
        /// Runs when a date cell is left. Text that DateTime.Parse accepts is kept only if it lies
        /// within 100 years before or after now; a date 101 years ahead is cleared. Empty or
        /// unparseable text makes Parse throw and is also cleared. The event is never cancelled.
        /// </summary>
        private static void dateEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DateEdit dateEdit = (DateEdit)sender;

            try
            {
                if (dateEdit.Text == null) return;

                DateTime selectedDate = DateTime.Parse(dateEdit.Text);

                //Allow 100 years based on current date, past or future.
                if (selectedDate.CompareTo(DateTime.Now.AddYears(100)) > 0 || selectedDate.CompareTo(DateTime.Now.AddYears(-100)) < 0)
                {
                    dateEdit.Text = null;
                }

            }
            catch (Exception)
            {
                dateEdit.Text = null;
            }
        }
        #endregion

        /// <summary>
        /// Hides descriptors whose id is 10 or 29 from the menu.
        /// </summary>
        public static bool CanBeShownInMenu(ccGridDescriptor oGridDescriptor)
        {
            int iField = oGridDescriptor.DescriptorId;

            //Summaries will not be extended right now. 
            //All summary names headers need to be accessible for now, for this to work.
            if (iField == 10 || iField == 10 || iField == 29)
            {
                return false;
            }

            // Every other id, including 0 and negative ids, may be shown.
            return true;
        }
	}
}
