/*
 * Declares the handler signature for events that carry InitNewRowEventArgs.
 */
using System.Windows.Forms;

namespace DevExpress.Data {
	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}
