/*
 * Names which grid column property changed: visibility, visible index, visible name or width.
 */
namespace com.elmeren.gui.forms 
{
	public enum enumGridDescriptorControlChangeType {
	IsVisibleChanged,
		VisibleIndexChanged,
		VisibleNameChanged,
		WidthChanged
	}
}
