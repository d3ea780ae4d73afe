using System.Windows.Forms;

namespace com.elmeren.utilities
{
    /// <summary>
    /// The hourglass while work is done. Calls nest: the arrow comes back after as many Default
    /// calls as there were WaitCursor calls, or at once with ForceDefault.
    /// </summary>
    internal static class ccCursor
    {
        private static int iWaitCount = 0;

        public static void WaitCursor()
        {
            iWaitCount++;
            Cursor.Current = Cursors.WaitCursor;
        }

        public static void Default()
        {
            if (iWaitCount > 0)
            {
                iWaitCount--;
            }
            if (iWaitCount == 0)
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public static void ForceDefault()
        {
            iWaitCount = 0;
            Cursor.Current = Cursors.Default;
        }
    }
}
