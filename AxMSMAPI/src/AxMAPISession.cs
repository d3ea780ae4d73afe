using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace AxMSMAPI
{
	[AxHost.ClsidAttribute("{20c62ca0-15da-101b-b9a8-444553540000}")]
	[DesignTimeVisibleAttribute(true)]
	public class AxMAPISession : AxHost
	{
		
		private MSMAPI.IMapiSession ocx = new MSMAPI.MAPISessionClass();
		
		public AxMAPISession() : 
				base("20c62ca0-15da-101b-b9a8-444553540000")
		{
		}
		#region "Properties Forwarding"
		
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
		}
		
		public virtual void SignOn()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("SignOn", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SignOn();
		}
		
		public virtual void SignOff()
		{
			if ((this.ocx == null))
			{
				throw new AxHost.InvalidActiveXStateException("SignOff", AxHost.ActiveXInvokeKind.MethodInvoke);
			}
			this.ocx.SignOff();
		}
		#endregion
		protected override void AttachInterfaces()
		{
			try
			{
				this.ocx = ((MSMAPI.IMapiSession)(this.GetOcx()));
			}
			catch (Exception)
			{
			}
		}
	}
}
