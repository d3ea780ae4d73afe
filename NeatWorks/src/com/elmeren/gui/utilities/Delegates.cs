/*
 * Callback that carries the current row count after it changes.
 */
using System.Windows.Forms;

namespace com.elmeren.gui.utilities
{
    internal delegate void numberOfRowsChangedDelegate( int iCurrentNumber);
}
