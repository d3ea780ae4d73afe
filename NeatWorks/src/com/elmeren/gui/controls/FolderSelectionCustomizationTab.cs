/*
 * A settings tab where the user picks up to three fields that identify receipt folders and up to
 * three that identify document folders. The tab cannot be used until InitializeFolderOptions is
 * called after construction. That call stores the catalogue of possible fields, subscribes each
 * combo's selection change to the ValueChanged event, and fills each combo with the fields for its
 * document type, preselecting the current choices. Callers then read ReceiptFolderValues and
 * DocumentFolderValues, and use IsValid with ValidationFailedMessage to check that each group has
 * at least one choice and no repeats.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using com.elmeren.containers;
using PeltaBex.SynoNix.SDK.Interop;

namespace com.elmeren.gui.controls
{
	internal class FolderSelectionCustomizationTab : UserControl
	{
		/// <summary>
		/// Pairs the label shown in a combo with the field it stands for; the combos display the
		/// Name property.
		/// </summary>
		private class ComboBoxItem
		{
			private readonly string _name;
			private readonly FolderInfoField _value;

			public ComboBoxItem(string name, FolderInfoField value)
			{
				_name = name;
				_value = value;
			}

			public string Name
			{
				get { return _name; }
			}

			public FolderInfoField Value
			{
				get { return _value; }
			}
		}

		/// <summary>
		/// Null until InitializeFolderOptions runs; FillComboBox enumerates it as key/value pairs
		/// of field and descriptor.
		/// </summary>
		private FolderSelectionOptions _possibleFields;
		/// <summary>
		/// Cleared at the start of each IsValid call, then appended to once for each failing group,
		/// so both groups' problems can appear together.
		/// </summary>
		private string _validationFailedMessage;

		private IContainer components;
		private GroupBox receiptFoldersGroupBox;
		private GroupBox documentFoldersGroupBox;
		private ComboBox receiptCombo3;
		private ComboBox receiptCombo2;
		private ComboBox receiptCombo1;
		private ComboBox documentCombo3;
		private ComboBox documentCombo2;
		private ComboBox documentCombo1;
		private Panel topPanel;
		private TableLayoutPanel tableLayoutPanel1;
		private Label explanationLabel;

		public event EventHandler ValueChanged;

		public void InitializeFolderOptions(FolderSelectionOptions possibleFields, IFolderInfoFormatter currentReceiptSelections, IFolderInfoFormatter currentDocumentSelections)
		{
			_possibleFields = possibleFields;
			// Handlers are attached before filling, so the SelectedIndex assignments made while
			// filling already raise ValueChanged.
			WireUpChangedEvents();
			FillAllComboBoxes(currentReceiptSelections, currentDocumentSelections);
		}

		private void WireUpChangedEvents()
		{
			receiptCombo1.SelectedIndexChanged += combo_SelectedIndexChanged;
			receiptCombo2.SelectedIndexChanged += combo_SelectedIndexChanged;
			receiptCombo3.SelectedIndexChanged += combo_SelectedIndexChanged;
			documentCombo1.SelectedIndexChanged += combo_SelectedIndexChanged;
			documentCombo2.SelectedIndexChanged += combo_SelectedIndexChanged;
			documentCombo3.SelectedIndexChanged += combo_SelectedIndexChanged;
		}

		private void combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			NotifyValueChanged();
		}

		private static void ResetComboBox(ComboBox comboBox)
		{
			comboBox.Items.Clear();
			comboBox.ValueMember = "Name";
			comboBox.DisplayMember = "Name";
		}

		private void FillAllComboBoxes(IFolderInfoFormatter currentReceiptSelections, IFolderInfoFormatter currentDocumentSelections)
		{
			FillComboBox(receiptCombo1, WorkflowDocumentType.wdReceipt, currentReceiptSelections.Field1.Field);
			FillComboBox(receiptCombo2, WorkflowDocumentType.wdReceipt, currentReceiptSelections.Field2.Field);
			FillComboBox(receiptCombo3, WorkflowDocumentType.wdReceipt, currentReceiptSelections.Field3.Field);
			FillComboBox(documentCombo1, WorkflowDocumentType.wdArchive, currentDocumentSelections.Field1.Field);
			FillComboBox(documentCombo2, WorkflowDocumentType.wdArchive, currentDocumentSelections.Field2.Field);
			FillComboBox(documentCombo3, WorkflowDocumentType.wdArchive, currentDocumentSelections.Field3.Field);
		}

		private void FillComboBox(ComboBox comboBox, WorkflowDocumentType docType, FolderInfoField fieldValue)
		{
			ResetComboBox(comboBox);

			foreach (var fieldKeyValuePair in _possibleFields)
			{
				var key = fieldKeyValuePair.Key;
				var value = fieldKeyValuePair.Value;

				// The None entry goes into every combo whatever its document type, so a slot can
				// be left empty; other fields appear only under the matching group.
				if (value.DocType == docType || key == FolderInfoField.None)
				{
					var index = comboBox.Items.Add(new ComboBoxItem(value.LabelName, key));

					// Preselects the entry whose key equals the current setting; if none matches,
					// the combo stays without a selection after the Clear.
					if (key == fieldValue)
					{
						comboBox.SelectedIndex = index;
					}
				}
			}
		}

		public FolderSelectionCustomizationTab()
		{
			InitializeComponent();
			// Replaces the placeholder text that InitializeComponent puts on the label.
			explanationLabel.Text = "When choosing or creating a folder in the inbox, you are given up to three fields to uniquely identify a folder.  This screen gives you the opportunity to customize the three fields you would like to use to uniquely identify folders of receipts and documents.";
		}

		/// <summary>
		/// Returns the chosen fields in combo order with None entries removed; for example,
		/// choosing A, None, B gives [A, B].
		/// </summary>
		public List<FolderInfoField> ReceiptFolderValues
		{
			get
			{
				var returnList = new List<FolderInfoField>();
				ConditionallyAddToList(returnList, GetComboBoxValue(receiptCombo1));
				ConditionallyAddToList(returnList, GetComboBoxValue(receiptCombo2));
				ConditionallyAddToList(returnList, GetComboBoxValue(receiptCombo3));

				return returnList;
			}
		}

		public List<FolderInfoField> DocumentFolderValues
		{
			get
			{
				var returnList = new List<FolderInfoField>();
				ConditionallyAddToList(returnList, GetComboBoxValue(documentCombo1));
				ConditionallyAddToList(returnList, GetComboBoxValue(documentCombo2));
				ConditionallyAddToList(returnList, GetComboBoxValue(documentCombo3));

				return returnList;
			}
		}

		public bool IsValid()
		{
			_validationFailedMessage = "";

			var receiptValue1 = GetComboBoxValue(receiptCombo1);
			var receiptValue2 = GetComboBoxValue(receiptCombo2);
			var receiptValue3 = GetComboBoxValue(receiptCombo3);
			// Receipt and document groups are each checked in full before the results are
			// combined, so messages for both are collected.
			bool receiptResult = ValidateValues("receipt", receiptValue1, receiptValue2, receiptValue3);

			var documentValue1 = GetComboBoxValue(documentCombo1);
			var documentValue2 = GetComboBoxValue(documentCombo2);
			var documentValue3 = GetComboBoxValue(documentCombo3);
			bool documentResult = ValidateValues("document", documentValue1, documentValue2, documentValue3);

			return receiptResult && documentResult;
		}

		private bool ValidateValues(string typeName, FolderInfoField value1, FolderInfoField value2, FolderInfoField value3)
		{
			// Fails when no slot in the group is used.
			if (value1 == FolderInfoField.None && value2 == FolderInfoField.None && value3 == FolderInfoField.None)
			{
				_validationFailedMessage += string.Format("At least one {0} folder value must be specified.\n", typeName);
				return false;
			}

			// A pair only counts as a duplicate when its shared value is not None, so None, X,
			// None passes while X, Y, X fails.
			if ((value1 == value2 && value1 != FolderInfoField.None) ||
					(value1 == value3 && value1 != FolderInfoField.None) ||
							(value2 == value3 && value2 != FolderInfoField.None))
			{
				_validationFailedMessage += string.Format("Values chosen for {0} folders are not unique.\n", typeName);
				return false;
			}
			return true;
		}

		public string ValidationFailedMessage
		{
			get { return _validationFailedMessage; }
		}

		/// <summary>
		/// Filters out the None placeholder so the value lists hold only real fields.
		/// </summary>
		private static void ConditionallyAddToList(ICollection<FolderInfoField> list, FolderInfoField value)
		{
			if (value != FolderInfoField.None)
			{
				list.Add(value);
			}
		}

		private static FolderInfoField GetComboBoxValue(ComboBox comboBox)
		{
			// The cast relies on every item having been added by FillComboBox as a ComboBoxItem.
			var comboBoxItem = (ComboBoxItem)comboBox.SelectedItem;
			return comboBoxItem.Value;
		}

		private void NotifyValueChanged()
		{
			// Copies the delegate to a local before the null check, so a handler removed between
			// the check and the call cannot leave a null reference.
			var h = ValueChanged;
			if (h != null)
			{
				h(this, new EventArgs());
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Designer-created components are disposed only on an explicit Dispose, not from a
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			receiptFoldersGroupBox = new GroupBox();
			receiptCombo3 = new ComboBox();
			receiptCombo2 = new ComboBox();
			receiptCombo1 = new ComboBox();
			documentFoldersGroupBox = new GroupBox();
			documentCombo3 = new ComboBox();
			documentCombo2 = new ComboBox();
			documentCombo1 = new ComboBox();
			topPanel = new Panel();
			explanationLabel = new Label();
			tableLayoutPanel1 = new TableLayoutPanel();
			receiptFoldersGroupBox.SuspendLayout();
			documentFoldersGroupBox.SuspendLayout();
			topPanel.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// receiptFoldersGroupBox
			// 
			receiptFoldersGroupBox.Controls.Add(receiptCombo3);
			receiptFoldersGroupBox.Controls.Add(receiptCombo2);
			receiptFoldersGroupBox.Controls.Add(receiptCombo1);
			receiptFoldersGroupBox.Dock = DockStyle.Fill;
			receiptFoldersGroupBox.Location = new Point(3, 3);
			receiptFoldersGroupBox.Margin = new Padding(3, 3, 8, 3);
			receiptFoldersGroupBox.Name = "receiptFoldersGroupBox";
			receiptFoldersGroupBox.Size = new Size(212, 309);
			receiptFoldersGroupBox.TabIndex = 0;
			receiptFoldersGroupBox.TabStop = false;
			receiptFoldersGroupBox.Text = "Receipt Folder Selection";
			// 
			// receiptCombo3
			// 
			receiptCombo3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			receiptCombo3.DropDownStyle = ComboBoxStyle.DropDownList;
			receiptCombo3.FormattingEnabled = true;
			receiptCombo3.Location = new Point(18, 80);
			receiptCombo3.Name = "receiptCombo3";
			receiptCombo3.Size = new Size(178, 21);
			receiptCombo3.TabIndex = 2;
			// 
			// receiptCombo2
			// 
			receiptCombo2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			receiptCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
			receiptCombo2.FormattingEnabled = true;
			receiptCombo2.Location = new Point(18, 53);
			receiptCombo2.Name = "receiptCombo2";
			receiptCombo2.Size = new Size(178, 21);
			receiptCombo2.TabIndex = 1;
			// 
			// receiptCombo1
			// 
			receiptCombo1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			receiptCombo1.DropDownStyle = ComboBoxStyle.DropDownList;
			receiptCombo1.FormattingEnabled = true;
			receiptCombo1.Location = new Point(18, 26);
			receiptCombo1.Name = "receiptCombo1";
			receiptCombo1.Size = new Size(178, 21);
			receiptCombo1.TabIndex = 0;
			// 
			// documentFoldersGroupBox
			// 
			documentFoldersGroupBox.Controls.Add(documentCombo3);
			documentFoldersGroupBox.Controls.Add(documentCombo2);
			documentFoldersGroupBox.Controls.Add(documentCombo1);
			documentFoldersGroupBox.Dock = DockStyle.Fill;
			documentFoldersGroupBox.Location = new Point(231, 3);
			documentFoldersGroupBox.Margin = new Padding(8, 3, 3, 3);
			documentFoldersGroupBox.Name = "documentFoldersGroupBox";
			documentFoldersGroupBox.Size = new Size(212, 309);
			documentFoldersGroupBox.TabIndex = 1;
			documentFoldersGroupBox.TabStop = false;
			documentFoldersGroupBox.Text = "Document Folder Selection";
			// 
			// documentCombo3
			// 
			documentCombo3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			documentCombo3.DropDownStyle = ComboBoxStyle.DropDownList;
			documentCombo3.FormattingEnabled = true;
			documentCombo3.Location = new Point(18, 80);
			documentCombo3.Name = "documentCombo3";
			documentCombo3.Size = new Size(178, 21);
			documentCombo3.TabIndex = 3;
			// 
			// documentCombo2
			// 
			documentCombo2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			documentCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
			documentCombo2.FormattingEnabled = true;
			documentCombo2.Location = new Point(18, 53);
			documentCombo2.Name = "documentCombo2";
			documentCombo2.Size = new Size(178, 21);
			documentCombo2.TabIndex = 2;
			// 
			// documentCombo1
			// 
			documentCombo1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			documentCombo1.DropDownStyle = ComboBoxStyle.DropDownList;
			documentCombo1.FormattingEnabled = true;
			documentCombo1.Location = new Point(18, 26);
			documentCombo1.Name = "documentCombo1";
			documentCombo1.Size = new Size(178, 21);
			documentCombo1.TabIndex = 1;
			// 
			// topPanel
			// 
			topPanel.Controls.Add(explanationLabel);
			topPanel.Dock = DockStyle.Top;
			topPanel.Location = new Point(8, 8);
			topPanel.Name = "topPanel";
			topPanel.Padding = new Padding(8, 8, 8, 16);
			topPanel.Size = new Size(446, 73);
			topPanel.TabIndex = 3;
			// 
			// explanationLabel
			// 
			explanationLabel.Dock = DockStyle.Fill;
			explanationLabel.Location = new Point(8, 8);
			explanationLabel.Name = "explanationLabel";
			explanationLabel.Size = new Size(430, 49);
			explanationLabel.TabIndex = 0;
			explanationLabel.Text = "A bunch of text will go here...";
			explanationLabel.TextAlign = ContentAlignment.BottomLeft;
			// 
			// tableLayoutPanel1
			// 
			tableLayoutPanel1.ColumnCount = 2;
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.Controls.Add(receiptFoldersGroupBox, 0, 0);
			tableLayoutPanel1.Controls.Add(documentFoldersGroupBox, 1, 0);
			tableLayoutPanel1.Dock = DockStyle.Fill;
			tableLayoutPanel1.Location = new Point(8, 81);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			tableLayoutPanel1.RowCount = 1;
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
			tableLayoutPanel1.Size = new Size(446, 315);
			tableLayoutPanel1.TabIndex = 3;
			// 
			// FolderSelectionCustomizationTab
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.WhiteSmoke;
			Controls.Add(tableLayoutPanel1);
			Controls.Add(topPanel);
			Name = "FolderSelectionCustomizationTab";
			Padding = new Padding(8);
			Size = new Size(462, 404);
			receiptFoldersGroupBox.ResumeLayout(false);
			documentFoldersGroupBox.ResumeLayout(false);
			topPanel.ResumeLayout(false);
			tableLayoutPanel1.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
