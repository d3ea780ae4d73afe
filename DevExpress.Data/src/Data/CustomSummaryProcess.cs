/*
 * Names the three stages of a custom summary run: start, calculate, finalize.
 */
namespace DevExpress.Data {
	public enum CustomSummaryProcess { Start, Calculate, Finalize }
}
