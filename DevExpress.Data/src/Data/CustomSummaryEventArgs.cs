/*
 * Declares the handler signature for events that carry CustomSummaryEventArgs.
 */
using System.Windows.Forms;

namespace DevExpress.Data {
	public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
