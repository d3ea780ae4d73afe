using System.Windows.Forms;
using DevExpress.Data.Helpers;

namespace DevExpress.Data {
	/// <summary>
	/// Handler for master row events.
	/// </summary>
	public delegate void DataMasterRowEventHandler(object sender, DataMasterRowEventArgs e);
}
