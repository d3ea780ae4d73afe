/*
 * Names the three editing transitions: starting, ending or cancelling an edit.
 */
namespace DevExpress.Data {
	public enum EditingModeEnum {Start, End, Cancel}
}
