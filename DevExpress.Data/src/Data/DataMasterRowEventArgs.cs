/*
 * Declares the handler signature for events that carry DataMasterRowEventArgs.
 */
using System.Windows.Forms;

namespace DevExpress.Data {
	public delegate void DataMasterRowEventHandler(object sender, DataMasterRowEventArgs e);
}
