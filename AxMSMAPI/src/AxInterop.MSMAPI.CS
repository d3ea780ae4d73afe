using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace AxMSMAPI
{
	[AxHost.ClsidAttribute("{20c62cab-15da-101b-b9a8-444553540000}")]
	[DesignTimeVisibleAttribute(true)]
	public class AxMAPIMessages : AxHost
	{
		
		private MSMAPI.IMapiMessages ocx = new MSMAPI.MAPIMessagesClass();
		
		private AxMAPIMessagesEventMulticaster eventMulticaster;
		
		private ConnectionPointCookie cookie;
		
		public AxMAPIMessages() : 
				base("20c62cab-15da-101b-b9a8-444553540000")
		{
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}
		#region "Properties Forwarding"
		
		[DispIdAttribute(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string AddressCaption
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressCaption", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AddressCaption;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressCaption", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AddressCaption = value;
			}
		}
		
		[DispIdAttribute(2)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short AddressEditFieldCount
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressEditFieldCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AddressEditFieldCount;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressEditFieldCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AddressEditFieldCount = value;
			}
		}
		
		[DispIdAttribute(3)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string AddressLabel
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressLabel", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AddressLabel;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressLabel", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AddressLabel = value;
			}
		}
		
		[DispIdAttribute(4)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AddressModifiable
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressModifiable", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AddressModifiable;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressModifiable", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AddressModifiable = value;
			}
		}
		
		[DispIdAttribute(5)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool AddressResolveUI
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressResolveUI", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AddressResolveUI;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AddressResolveUI", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AddressResolveUI = value;
			}
		}
		
		[DispIdAttribute(6)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int AttachmentCount
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AttachmentCount;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AttachmentCount = value;
			}
		}
		
		[DispIdAttribute(7)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int AttachmentIndex
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentIndex", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AttachmentIndex;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentIndex", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AttachmentIndex = value;
			}
		}
		
		[DispIdAttribute(8)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string AttachmentName
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AttachmentName;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AttachmentName = value;
			}
		}
		
		[DispIdAttribute(9)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string AttachmentPathName
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentPathName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AttachmentPathName;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentPathName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AttachmentPathName = value;
			}
		}
		
		[DispIdAttribute(10)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int AttachmentPosition
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentPosition", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AttachmentPosition;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentPosition", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AttachmentPosition = value;
			}
		}
		
		[DispIdAttribute(11)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual short AttachmentType
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.AttachmentType;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("AttachmentType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.AttachmentType = value;
			}
		}
		
		[DispIdAttribute(12)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string FetchMsgType
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("FetchMsgType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FetchMsgType;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("FetchMsgType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FetchMsgType = value;
			}
		}
		
		[DispIdAttribute(13)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FetchSorted
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("FetchSorted", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FetchSorted;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("FetchSorted", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FetchSorted = value;
			}
		}
		
		[DispIdAttribute(14)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool FetchUnreadOnly
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("FetchUnreadOnly", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.FetchUnreadOnly;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("FetchUnreadOnly", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.FetchUnreadOnly = value;
			}
		}
		
		[DispIdAttribute(15)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgConversationID
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgConversationID", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgConversationID;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgConversationID", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgConversationID = value;
			}
		}
		
		[DispIdAttribute(16)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int MsgCount
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgCount;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgCount = value;
			}
		}
		
		[DispIdAttribute(17)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgDateReceived
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgDateReceived", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgDateReceived;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgDateReceived", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgDateReceived = value;
			}
		}
		
		[DispIdAttribute(18)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgID
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgID", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgID;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgID", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgID = value;
			}
		}
		
		[DispIdAttribute(19)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int MsgIndex
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgIndex", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgIndex;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgIndex", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgIndex = value;
			}
		}
		
		[DispIdAttribute(20)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgNoteText
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgNoteText", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgNoteText;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgNoteText", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgNoteText = value;
			}
		}
		
		[DispIdAttribute(21)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgOrigAddress
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgOrigAddress", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgOrigAddress;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgOrigAddress", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgOrigAddress = value;
			}
		}
		
		[DispIdAttribute(22)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgOrigDisplayName
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgOrigDisplayName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgOrigDisplayName;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgOrigDisplayName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgOrigDisplayName = value;
			}
		}
		
		[DispIdAttribute(23)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool MsgRead
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgRead", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgRead;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgRead", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgRead = value;
			}
		}
		
		[DispIdAttribute(24)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool MsgReceiptRequested
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgReceiptRequested", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgReceiptRequested;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgReceiptRequested", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgReceiptRequested = value;
			}
		}
		
		[DispIdAttribute(25)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual bool MsgSent
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgSent", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgSent;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgSent", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgSent = value;
			}
		}
		
		[DispIdAttribute(26)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string RecipAddress
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipAddress", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RecipAddress;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipAddress", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RecipAddress = value;
			}
		}
		
		[DispIdAttribute(27)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int RecipCount
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipCount", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RecipCount;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipCount", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RecipCount = value;
			}
		}
		
		[DispIdAttribute(28)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string RecipDisplayName
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipDisplayName", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RecipDisplayName;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipDisplayName", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RecipDisplayName = value;
			}
		}
		
		[DispIdAttribute(29)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int RecipIndex
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipIndex", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RecipIndex;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipIndex", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RecipIndex = value;
			}
		}
		
		[DispIdAttribute(30)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual short RecipType
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.RecipType;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("RecipType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.RecipType = value;
			}
		}
		
		[DispIdAttribute(31)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual int SessionID
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("SessionID", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.SessionID;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("SessionID", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.SessionID = value;
			}
		}
		
		[DispIdAttribute(32)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgSubject
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgSubject", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgSubject;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgSubject", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgSubject = value;
			}
		}
		
		[DispIdAttribute(33)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual string MsgType
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgType", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.MsgType;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("MsgType", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.MsgType = value;
			}
		}
		
		[DispIdAttribute(34)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short Action
		{
			get
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("Action", AxHost.ActiveXInvokeKind.PropertyGet);
				}
				return this.ocx.Action;
			}
			set
			{
				if ((this.ocx == null))
				{
					throw new AxHost.InvalidActiveXStateException("Action", AxHost.ActiveXInvokeKind.PropertySet);
				}
				this.ocx.Action = value;
			}
		}
		#endregion
		#region "Methods Forwarding"
		
		public virtual void Send([Optional()] object vDialog)
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Send", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Send(vDialog);
		}
		
		public virtual void AboutBox()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.AboutBox();
		}
		
		public virtual void CtlShow([Optional()] object vDetails)
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("CtlShow", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Show(vDetails);
		}
		
		public virtual void Save()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Save", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Save();
		}
		
		public virtual void ResolveName()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("ResolveName", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ResolveName();
		}
		
		public virtual void ReplyAll()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("ReplyAll", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.ReplyAll();
		}
		
		public virtual void Reply()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Reply", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Reply();
		}
		
		public virtual void Forward()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Forward", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Forward();
		}
		
		public virtual void Fetch()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Fetch", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Fetch();
		}
		
		public virtual void Delete([Optional()] object vObj)
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Delete", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Delete(vObj);
		}
		
		public virtual void Copy()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Copy", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Copy();
		}
		
		public virtual void Compose()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("Compose", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.Compose();
		}
		#endregion
		protected override void CreateSink()
		{
			try
			{
				this.eventMulticaster = new AxMAPIMessagesEventMulticaster(this);
				this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MSMAPI.MAPIMessagesEvents));
			}
			catch (Exception)
			{
			}
		}
		
		protected override void DetachSink()
		{
			try
			{
				this.cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}
		
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = ((MSMAPI.IMapiMessages)(this.GetOcx()));
			}
			catch (Exception)
			{
			}
		}
	}
}
