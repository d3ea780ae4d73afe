/*
 * Declares the handler signature for events that carry CustomSummaryExistEventArgs.
 */
namespace DevExpress.Data {
	public delegate void CustomSummaryExistEventHandler(object sender, CustomSummaryExistEventArgs e);
}
