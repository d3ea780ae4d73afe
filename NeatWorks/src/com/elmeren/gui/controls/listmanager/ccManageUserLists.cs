/*
 * Hosts list management: a combo box of manageable lists and one of two child editors working on
 * the selected list. The tax schedule list gets the show/hide editor and every other list gets the
 * add/edit/delete editor. Initialize fills the combo, starts a transaction on each manageable list
 * and maps display names to list keys in a hashtable; a selection change runs SwitchLists. Save
 * persists through the list manager and both children, while Cancel ends every manageable list's
 * transaction without keeping its changes. A dirty report from either child marks this control
 * dirty and is passed on to subscribers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using MiraTro.Components.Logging;
using com.elmeren.utilities;
using com.elmeren.utilities.events;
using com.elmeren.gui.forms;
using com.elmeren.state;
using com.elmeren;
using MiraTro.Components;

namespace com.elmeren.gui.controls.listmanager
{
	/// <summary>
	/// Summary description for ccManageUserLists.
	/// </summary>
	internal class ccManageUserLists : System.Windows.Forms.UserControl, INotifyDirtyStateChanged
	{
		// Members
		private const string sCLASSNAME = "ccManageUserLists";
		/// <summary>
		/// Set when either child reports dirty; cleared by Initialize and by a successful Save or
		/// Cancel.
		/// </summary>
		private bool _isDirty;
		/// <summary>
		/// The child editor currently shown; SwitchLists replaces it on every selection.
		/// </summary>
		private inListManagementControl _oListManagementControl;
		private DirtyStateChangedHandler m_oDirtyStateChangedHandler;

		// Events
		public event DirtyStateChangedHandler DirtyStateChanged
		{
			// Synchronized accessors lock the instance while handlers are combined or removed.
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			add
			{
				m_oDirtyStateChangedHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.Synchronized )]
			remove
			{
				m_oDirtyStateChangedHandler -= value;
			}
		}

		// Hashtable pairs a list display name with a list key name
		private readonly Hashtable _htDisplayNameListKeyLookup = new Hashtable();

		// Controls
		private readonly System.ComponentModel.IContainer components;
		/// <summary>
		/// Items are display names; the matching list keys come from _htDisplayNameListKeyLookup.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit cbeListTypes;
		private System.Windows.Forms.Label lblStep1;
		private System.Windows.Forms.Label lblStep2;
		private ccAddEditDeleteListItemsGeneric oAddEditDeleteGeneric;
		private ccShowHideListItemsGeneric oShowHideGeneric;

		public ccManageUserLists()
		{
			InitializeComponent();
		}

		public string SelectedListKey
		{
			set
			{
				// Does nothing unless the list manager accepts the key and some combo entry maps
				// to it. A match changes SelectedIndex, which fires SelectedIndexChanged and so
				// SwitchLists.
				if( com.elmeren.state.ccObjectManager.getListManager().CanHaveListOfThatType( value ) != null )
				{
					for( int i=0; i < cbeListTypes.Properties.Items.Count; i++ )
					{
						string sListDisplayName = cbeListTypes.Properties.Items[i].ToString();
						string sListKey = _htDisplayNameListKeyLookup[sListDisplayName] as string;
						if( sListKey != null && sListKey.Equals( value ) )
						{
							cbeListTypes.SelectedIndex = i;
							return;
						}
					}
				}
			}
		}

		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public inListManagementControl ListManagementControl
		{
			get
			{
				return _oListManagementControl;
			}
			set
			{
				_oListManagementControl = value;
			}
		}

		// Whether or not this control is in a dirty state
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool IsDirty
		{
			get
			{
				return _isDirty;
			}
			set
			{
				// Only a change to dirty is sent to subscribers; setting false updates the field
				// silently.
				_isDirty = value;
				if (_isDirty && m_oDirtyStateChangedHandler != null)
				{
					m_oDirtyStateChangedHandler( this, new DirtyStateChangedEventArgs( _isDirty ) );
				}
			}
		}

		public void Initialize()
		{
			string sMETHODNAME = "Initialize()";
			try
			{
				// Reset everything
				IsDirty = false;
				oAddEditDeleteGeneric.Visible = false;
				oAddEditDeleteGeneric.Initialize();
				oShowHideGeneric.Visible = false;
				oShowHideGeneric.Initialize();
				
				// Both the combo items and the lookup are emptied before refilling, so repeated
				// calls do not duplicate entries.
				cbeListTypes.Properties.Items.Clear();
				_htDisplayNameListKeyLookup.Clear();

				// For each list that can be managed
				foreach( enumObjectTypes oListType in com.elmeren.utilities.ccListManager.aoListObjectTypes )
				{
					string sListType = oListType.ToString();
				
					ccList oList = ccObjectManager.getListManager().getList( oListType );

					// If this list should appear
					if( ShouldListAppear( sListType, oList ) )
					{
						// Start a transaction so that changes can be cancelled later
						oList.StartTransactionManagement();	

						// The display name is the hashtable key, so two list types sharing a
						// display name would make Add throw; the catch below logs it and stops the
						// loop.
						string sListDisplayName = ccGridDescriptorManager.GetVisibleFieldName( sListType );
						_htDisplayNameListKeyLookup.Add( sListDisplayName, sListType );
					}
				}

				// Display names are sorted alphabetically, so combo order does not follow the
				// order of aoListObjectTypes.
				ArrayList alPossibleLists = new ArrayList(_htDisplayNameListKeyLookup.Keys);
				alPossibleLists.Sort();
				for( int i=0; i < alPossibleLists.Count; i++ )
				{
					cbeListTypes.Properties.Items.Add( (alPossibleLists[i] as string) );
				}

				// If a list was selected before - switch to that
				// otherwise, select the first one
				if( cbeListTypes.SelectedIndex == -1 )
				{
					// Setting the index fires SelectedIndexChanged and so SwitchLists. The else
					// branch calls it directly because an unchanged index raises no event.
					cbeListTypes.SelectedIndex = 0;
				}
				else
				{
					SwitchLists();
				}
			}
			catch (Exception e)
			{
				ccErrorLogger.logError( sCLASSNAME, sMETHODNAME, e, "There was an error loading list information.", false, false );
			}
		}

		/// <summary>
		/// sObjectType is not consulted; only IsManageable decides.
		/// </summary>
		private static bool ShouldListAppear( string sObjectType, ccList oList )
		{
			// Manageable lists appear
			if( oList.IsManageable == true )
				return true;

			// Otherwise, no
			return false;
		}

		/// <summary>
		/// With bPromptUser false or no unsaved changes, the cancel goes ahead without asking.
		/// Answering No leaves the lists, the children and the dirty flag as they were.
		/// </summary>
		public void Cancel( bool bPromptUser )
		{
			string sMETHODNAME = "Cancel(bool)";
			try
			{
				bool bGoAheadAndCancel = true;

				if( _isDirty)
				{
					if (bPromptUser)
					{
						// Notify user that my changes will be discarded - OK to lose them?
						DialogResult iResult = MessageBox.Show(this, "Cancel and lose changes?", "Cancel Changes?", MessageBoxButtons.YesNo );
						if (iResult.Equals( DialogResult.No ) )
						{
							bGoAheadAndCancel = false;
						}
					}
				}

				if( bGoAheadAndCancel )
				{
					// Children cancel first, and then each manageable list's transaction is ended
					// with false.
					oAddEditDeleteGeneric.Cancel();
					oShowHideGeneric.Cancel();

					// For each user list tell it to cancel the transaction (which will revert to the begin state)
					foreach( enumObjectTypes oListType in ccListManager.aoListObjectTypes )
					{
						// Grab the list
						ccList oList = ccObjectManager.getListManager().getList( oListType );

						// Only manageable lists are under transaction management
						if( oList.IsManageable == true )
						{
							oList.EndTransactionManagement( false );
						}
					}

					// Have successfully rolled back all editing - now clean
					IsDirty = false;
				}
			}
			catch (Exception e)
			{
				ccErrorLogger.logError( sCLASSNAME, sMETHODNAME, e, "There was an error cancelling the management of lists.", false, false );
			}
		}

		/// <summary>
		/// Does nothing while clean. The list manager saves first, then the children, then an open
		/// tax manager screen is refreshed. If any step throws, the error is logged and IsDirty
		/// stays true.
		/// </summary>
		public void Save()
		{
			try
			{
				// Only save if my subhierarchy is marked as dirty
				if( IsDirty )
				{
					ccObjectManager.getListManager().save();

					// Save children, as well
					oAddEditDeleteGeneric.Save();
					oShowHideGeneric.Save();

					// If the Tax Manager Screen has already been opened, refresh the tax categories so that only visible ones appear in my menu
					if( com.elmeren.state.ccObjectManager.HasManagerScreenBeenOpened( enumObjectTypes.TaxManagerScreen ) )
					{
						// The as-cast gives null for any other screen type, which the check below
						// skips.
						ccTaxManagerScreen oScreen = ccObjectManager.GetManagerScreen( enumObjectTypes.TaxManagerScreen ) as ccTaxManagerScreen;
						if( oScreen != null )
						{
							oScreen.RefreshUserLists();
						}
					}

					// Have successfully saved all editing - now clean
					IsDirty = false;
				}
			}
			catch (Exception e)
			{
				ccErrorLogger.logError( sCLASSNAME, "save()", e, "There was an error saving the lists.", false, false );
			}
		}

		/// <summary>
		/// Resolves the selected display name to a list key, hides the previous editor and shows
		/// the one suited to the list. Errors, such as having no selected item, are logged rather
		/// than thrown.
		/// </summary>
		private void SwitchLists()
		{
			try
			{
				string sSelectedListDisplayName = cbeListTypes.SelectedItem.ToString();
				string sSelectedListKeyName = (string)_htDisplayNameListKeyLookup[sSelectedListDisplayName];

				ccList oNewList = ccObjectManager.getListManager().getList( sSelectedListKeyName );

				// Null on the first switch, before any editor has been chosen.
				if( _oListManagementControl != null )
				{
					// The old one is no longer visible
					(_oListManagementControl as Control).Visible = false;
				}

				// Special cases - need show hide
				if( sSelectedListKeyName.Equals( enumObjectTypes.TaxScheduleId.ToString() ) )
				{
					_oListManagementControl = oShowHideGeneric;
					lblStep2.Text = "Step 2: Show Or Hide List Items";
				}
				else
				{
					// Use the default
					_oListManagementControl = oAddEditDeleteGeneric;
					lblStep2.Text = "Step 2: Select List Items";
				}

				// Both branches above assign one of the two child editors, so the new list is
				// handed to whichever was picked.
				if( _oListManagementControl != null )
				{
					// Set the new list in the ManageListItemsGeneric
					_oListManagementControl.List = oNewList;

					// Make the generic control that was just selected visible
					(_oListManagementControl as Control).Visible = true;
					(_oListManagementControl as Control).Focus();
				}
			}
			catch (Exception e)
			{
				ccErrorLogger.logError( sCLASSNAME, "SwitchLists()", e, "There was an error changing the collection of list items due to a change in which list was selected.", false, false );
			}
		}

		private void cbeListTypes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// SwitchLists catches and logs its own errors.
				SwitchLists();
			}
			catch (Exception ex)
			{
				ccErrorLogger.logError( sCLASSNAME, "cbeListTypes_SelectedIndexChanged(object, EventArgs)", ex, "There was an error changing the collection of list items due to a change in which list was selected.", false, false );
			}
		}

		/// <summary>
		/// Only dirty reports are mirrored; a child turning clean does not clear this control's
		/// flag.
		/// </summary>
		private void oAddEditDeleteGeneric_DirtyStateChanged(object sender, DirtyStateChangedEventArgs e)
		{
			// If any child becomes dirty, this object mirrors its state
			if( e.IsDirty )
			{
				IsDirty = true;
			}
		}

		private void oShowHideGeneric_DirtyStateChanged(object sender, DirtyStateChangedEventArgs e)
		{
			// If any child becomes dirty, this object mirrors its state
			if( e.IsDirty )
			{
				IsDirty = true;
			}
		}

		/// <summary>
		/// Each child takes the full width and the height below its top edge. For example, 445x347
		/// with a top of 87 gives 445x260.
		/// </summary>
		private void this_Resize(object sender, EventArgs e)
		{
			oAddEditDeleteGeneric.Width = this.Width;
			oAddEditDeleteGeneric.Height = this.Height - oAddEditDeleteGeneric.Top;

			oShowHideGeneric.Width = this.Width;
			oShowHideGeneric.Height = this.Height - oShowHideGeneric.Top;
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
			this.cbeListTypes = new DevExpress.XtraEditors.ComboBoxEdit();
			this.lblStep1 = new System.Windows.Forms.Label();
			this.lblStep2 = new System.Windows.Forms.Label();
			this.oShowHideGeneric = new com.elmeren.gui.controls.listmanager.ccShowHideListItemsGeneric();
			this.oAddEditDeleteGeneric = new com.elmeren.gui.controls.listmanager.ccAddEditDeleteListItemsGeneric();
			((System.ComponentModel.ISupportInitialize)(this.cbeListTypes.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// cbeListTypes
			// 
			this.cbeListTypes.Location = new System.Drawing.Point(26, 36);
			this.cbeListTypes.Margin = new System.Windows.Forms.Padding(2);
			this.cbeListTypes.Name = "cbeListTypes";
			this.cbeListTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
																											   new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cbeListTypes.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.cbeListTypes.Properties.Style = new DevExpress.Utils.ViewStyle("ControlStyle", null, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))), "", DevExpress.Utils.StyleOptions.UseBackColor, true, false, false, DevExpress.Utils.HorzAlignment.Default, DevExpress.Utils.VertAlignment.Center, null, System.Drawing.Color.White, System.Drawing.SystemColors.WindowText);
			this.cbeListTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.cbeListTypes.Size = new System.Drawing.Size(276, 20);
			this.cbeListTypes.TabIndex = 14;
			this.cbeListTypes.SelectedIndexChanged += new System.EventHandler(this.cbeListTypes_SelectedIndexChanged);
			// 
			// lblStep1
			// 
			this.lblStep1.AutoSize = true;
			this.lblStep1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStep1.Location = new System.Drawing.Point(26, 14);
			this.lblStep1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblStep1.Name = "lblStep1";
			this.lblStep1.Size = new System.Drawing.Size(124, 13);
			this.lblStep1.TabIndex = 19;
			this.lblStep1.Text = "Step 1: Select A List";
			// 
			// lblStep2
			// 
			this.lblStep2.AutoSize = true;
			this.lblStep2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblStep2.Location = new System.Drawing.Point(26, 71);
			this.lblStep2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblStep2.Name = "lblStep2";
			this.lblStep2.Size = new System.Drawing.Size(146, 13);
			this.lblStep2.TabIndex = 24;
			this.lblStep2.Text = "Step 2: Select List Items";
			// 
			// oShowHideGeneric
			// 
			this.oShowHideGeneric.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.oShowHideGeneric.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oShowHideGeneric.IsDirty = false;
			this.oShowHideGeneric.List = null;
			this.oShowHideGeneric.Location = new System.Drawing.Point(0, 87);
			this.oShowHideGeneric.Margin = new System.Windows.Forms.Padding(2);
			this.oShowHideGeneric.MinimumSize = new System.Drawing.Size(416, 112);
			this.oShowHideGeneric.Name = "oShowHideGeneric";
			this.oShowHideGeneric.Size = new System.Drawing.Size(445, 260);
			this.oShowHideGeneric.TabIndex = 27;
			this.oShowHideGeneric.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.oShowHideGeneric_DirtyStateChanged);
			// 
			// oAddEditDeleteGeneric
			// 
			this.oAddEditDeleteGeneric.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.oAddEditDeleteGeneric.BackColor = System.Drawing.Color.WhiteSmoke;
			this.oAddEditDeleteGeneric.IsDirty = false;
			this.oAddEditDeleteGeneric.List = null;
			this.oAddEditDeleteGeneric.Location = new System.Drawing.Point(0, 87);
			this.oAddEditDeleteGeneric.Margin = new System.Windows.Forms.Padding(2);
			this.oAddEditDeleteGeneric.MinimumSize = new System.Drawing.Size(352, 72);
			this.oAddEditDeleteGeneric.Name = "oAddEditDeleteGeneric";
			this.oAddEditDeleteGeneric.Size = new System.Drawing.Size(445, 260);
			this.oAddEditDeleteGeneric.TabIndex = 26;
			this.oAddEditDeleteGeneric.DirtyStateChanged += new com.elmeren.utilities.events.DirtyStateChangedHandler(this.oAddEditDeleteGeneric_DirtyStateChanged);
			// 
			// ccManageUserLists
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.Controls.Add(this.oShowHideGeneric);
			this.Controls.Add(this.oAddEditDeleteGeneric);
			this.Controls.Add(this.lblStep2);
			this.Controls.Add(this.lblStep1);
			this.Controls.Add(this.cbeListTypes);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = sCLASSNAME;
			this.Size = new System.Drawing.Size(445, 347);
			this.Resize += new System.EventHandler(this.this_Resize);
			((System.ComponentModel.ISupportInitialize)(this.cbeListTypes.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
