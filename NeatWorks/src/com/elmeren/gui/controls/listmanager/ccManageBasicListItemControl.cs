/*
 * Edits the value of one list item in a single text box. Assigning OriginalItem loads that item's
 * value, or clears the box for a new item, and ObjectType sets the box's maximum length from the
 * first grid descriptor manager that has a descriptor for the type. GenerateItemData turns the
 * trimmed text back into a list item. Each text change is compared with the original value and
 * reported through ItemDirtyStateChanged. The box stays disabled until OriginalItem is assigned,
 * even when it is assigned null.
 */
using System;
using System.Windows.Forms;
using MiraTro.Components.Logging;
using com.elmeren.utilities;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren;

namespace com.elmeren.gui.controls.listmanager
{
	/// <summary>
	/// Summary description for ccManageBasicListItemControl.
	/// </summary>
	internal class ccManageBasicListItemControl : acManageListItemControl
	{
		// This class name
		private const string sCLASSNAME = "ccManageBasicListItemControl";
		private System.Windows.Forms.Label lblListItemName;
		private DevExpress.XtraEditors.TextEdit teValue;

		public override ccListItem OriginalItem
		{
			set
			{
				// The handler is detached while the text is filled in from code, so loading an
				// item is not taken as a user edit; it is attached again at the end of the setter.
				teValue.TextChanged -= new EventHandler(teValue_TextChanged);

				base.OriginalItem = value;

				// Enabled even when value is null, which is how a new item is started.
				teValue.Enabled = true;
                if (OriginalItem != null)
                {
                    teValue.Text = OriginalItem.ItemValue;
                }
                else
                {
                    teValue.Text = "";
                }
                teValue.Reset();
                teValue.Focus();

				teValue.TextChanged += new EventHandler(teValue_TextChanged);
			}
		}

        public override enumObjectTypes ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set
            {
                base.ObjectType = value;

                // Three managers are tried in order: container, then document, then general grid.
                // The first with a descriptor for this type's name supplies FieldLength; for
                // example, if only the document manager knows the type, its length becomes
                // MaxLength.
                if (ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager).GetDescriptor(ObjectType.ToString()) != null)
                {
                    teValue.Properties.MaxLength = (int)ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMContainerDescriptorManager).GetDescriptor(ObjectType.ToString()).FieldLength;
                }
                else if (ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(ObjectType.ToString()) != null)
                {
                    teValue.Properties.MaxLength = (int)ccObjectManager.getGridDescriptorManager(enumObjectTypes.ERMDocumentDescriptorManager).GetDescriptor(ObjectType.ToString()).FieldLength;
                }
                else if (ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMGridDescriptorManager).GetDescriptor(ObjectType.ToString()) != null)
                {
                    teValue.Properties.MaxLength = (int)ccObjectManager.getGridDescriptorManager(enumObjectTypes.CMGridDescriptorManager).GetDescriptor(ObjectType.ToString()).FieldLength;
                }
                else
                {
                    // Falls back to 50, the limit the text box is also given at construction.
                    teValue.Properties.MaxLength = 50;
                }
            }
        }

		/// <summary>
		/// Constructor to make a ccManageBasicListItemControl.
		/// </summary>
		public ccManageBasicListItemControl() : base()
		{
            InitializeComponent();

			teValue.Enabled = false;

			string sTip = "This is the list item value.";
			tipHelper.SetToolTip(lblListItemName, sTip);
			teValue.ToolTip = sTip;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblListItemName = new System.Windows.Forms.Label();
			this.teValue = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.teValue.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// lblListItemName
			// 
			this.lblListItemName.AutoSize = true;
			this.lblListItemName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblListItemName.Location = new System.Drawing.Point(6, 12);
			this.lblListItemName.Name = "lblListItemName";
			this.lblListItemName.Size = new System.Drawing.Size(105, 17);
			this.lblListItemName.TabIndex = 15;
			this.lblListItemName.Text = "List Item Name:";
			// 
			// teValue
			// 
			this.teValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.teValue.EditValue = "";
			this.teValue.Location = new System.Drawing.Point(133, 10);
			this.teValue.Name = "teValue";
			this.teValue.Properties.MaxLength = 50;
			this.teValue.Size = new System.Drawing.Size(189, 22);
			this.teValue.TabIndex = 1;
			this.teValue.TextChanged += new System.EventHandler(this.teValue_TextChanged);
			// 
			// ccManageBasicListItemControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lblListItemName);
			this.Controls.Add(this.teValue);
			this.Name = sCLASSNAME;
			this.Size = new System.Drawing.Size(332, 37);
			((System.ComponentModel.ISupportInitialize)(this.teValue.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public override void Initialize()
		{
			base.Initialize();
			// Returns to the constructor's disabled, empty state; TextChanged is still attached
			// here, so clearing the text runs the dirty check.
			teValue.Enabled = false;
			teValue.Text = "";
		}

		/// <summary>
		/// Returns a one-element array holding either a new item with a fresh ID for ObjectType or
		/// a clone of the original carrying the new value, so the original object is not modified.
		/// On any exception it logs the error and returns null.
		/// </summary>
		public override object[] GenerateItemData()
		{
			string sMETHODNAME = "GenerateItemData()";
			try
			{
				ccListItem oListItem = null;
				if (OriginalItem == null)
				{
					oListItem = new ccListItem(new ccID(ObjectType), ObjectType, teValue.Text.Trim());
				}
				else
				{
					oListItem = OriginalItem.Clone() as ccListItem;
					oListItem.ItemValue = teValue.Text.Trim();
				}

				return new object[]{oListItem};
			}
			catch (Exception e)
			{
				ccErrorLogger.logError(sCLASSNAME, sMETHODNAME, e);
				return null;
			}
		}

		/// <summary>
		/// Marks the item dirty only when the trimmed text differs from the original (or is
		/// non-empty for a new item) and is not blank. It clears the flag when the text matches the
		/// original again or becomes blank. For example, with original "Food", typing "Food2" sets
		/// dirty, and deleting back to "Food " trims to "Food" and clears it.
		/// </summary>
		private void teValue_TextChanged(object sender, EventArgs e)
		{
			if (!IsDirty)
			{
				if (OriginalItem == null)
				{
					if (teValue.Text.Trim().Length > 0)
					{
						ItemDirtyStateChanged(true);
					}
				}
				else
				{
					if (!teValue.Text.Trim().Equals(OriginalItem.ItemValue.Trim()) && !teValue.Text.Trim().Equals(""))
					{
						ItemDirtyStateChanged(true);
					}
				}
			}
			else
			{
				if (OriginalItem == null)
				{
					if (teValue.Text.Trim().Length == 0)
					{
						ItemDirtyStateChanged(false);
					}
				}
				else
				{
					if (teValue.Text.Trim().Equals(OriginalItem.ItemValue.Trim()) || teValue.Text.Trim().Equals(""))
					{
						ItemDirtyStateChanged(false);
					}
				}
			}
		}
	}
}
