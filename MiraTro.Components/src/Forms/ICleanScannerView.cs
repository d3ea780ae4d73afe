/*
 * Dialog view shown modally over an owner window, returning the dialog result.
 */
using System.Windows.Forms;

namespace MiraTro.Components.Forms
{
	public interface ICleanScannerView
	{
		DialogResult ShowDialog( IWin32Window form );
	}
}
