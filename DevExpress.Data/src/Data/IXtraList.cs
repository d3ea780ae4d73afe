/*
 * Defines indexed row and cell access over a list that describes its columns through property
 * descriptors, plus an obsolete interface for list change notification.
 */
using System;
using System.ComponentModel;

namespace DevExpress.Data {
	public interface IXtraList {
		PropertyDescriptorCollection GetColumns();
		object GetRow(int rowIndex);
		object GetRowValue(int rowIndex, int columnIndex);
		void SetRowValue(int rowIndex, int columnIndex, object newValue);
	}
	[Obsolete]
	public interface IXtraListNotify {
		event ListChangedEventHandler ListChanged;
	}
}
