using System.ComponentModel;
using System.Windows.Forms;
using com.elmeren.utilities;
using com.elmeren.utilities.events;

namespace com.elmeren.gui.controls.listmanager
{
	/// <summary>
	/// Base for the controls that edit a list item. It tracks unsaved changes and raises
	/// DirtyStateChanged when that state is set.
	/// </summary>
	internal class acManageListItemControl : System.Windows.Forms.UserControl
	{
        private const string sCLASSNAME = "acManageListItemControl";
	
        protected System.ComponentModel.Container components;
        protected System.Windows.Forms.ToolTip tipHelper;
        protected ccListItem oOriginalItem = null;
        private bool _isDirty = false;
        private enumObjectTypes eObjectType = enumObjectTypes.NOTHING;

		public acManageListItemControl()
		{		
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();	
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code		
		private void InitializeComponent()
		{            
			this.components = new System.ComponentModel.Container();
			this.tipHelper = new System.Windows.Forms.ToolTip(this.components);	

            this.Name = sCLASSNAME;
		}		
		#endregion
        #region Component Level Events

        public event DirtyStateChangedHandler DirtyStateChanged;
        #endregion
        public bool IsDirty
        {
            get { return this._isDirty; }
        }
        public virtual ccListItem OriginalItem
        {
            get { return this.oOriginalItem; }
            // Assigning an item always marks the control clean and raises the event.
            set 
            { 
                this.oOriginalItem = value;
                this.ItemDirtyStateChanged(false);
            }
        }
        public virtual enumObjectTypes ObjectType
        {
            get { return this.eObjectType; }
            set { this.eObjectType = value; }
        }
        public virtual void Initialize()
        {
            // Writes the field rather than the property, so no event fires and the dirty flag
            // keeps its value.
            this.oOriginalItem = null;
        }
        /// <summary>
        /// Returns null unless a derived class overrides it.
        /// </summary>
        public virtual object[] GenerateItemData()
        {            
            // The idea here is that all derived classes should implement this, and it should return an array or arrayList
            // with all pertinent data for saving an item
            return null; 
        }
        /// <summary>
        /// Helper methods in the scope of the ManageItemControl so each item would have a consistent behavior
        /// all available to ccListItemControl and derived classes
        /// </summary>
        protected virtual void ItemDirtyStateChanged(bool isDirty)
        {
            this._isDirty = isDirty;
            // The event is null when nothing has subscribed.
            if (this.DirtyStateChanged != null)
            {
                this.DirtyStateChanged(this, new DirtyStateChangedEventArgs(isDirty));
            }            
        }
	}
}
