/*
 * Shows error, info, yes-no and OK-cancel dialogs over a parent window and returns the
 * DialogResult the user chose.
 */
using System.Windows.Forms;

namespace MiraTro.Components.Utilities
{
  public interface IMessageBoxFacade
  {
    DialogResult ShowErrorDialog( IWin32Window parent, string text, string caption );
    DialogResult ShowInfoDialog( IWin32Window parent, string text, string caption );
    DialogResult ShowYesNoQuestion( IWin32Window parent, string text, string caption );
    DialogResult ShowOkCancelWarning( IWin32Window parent, string text, string caption );
  }
}
