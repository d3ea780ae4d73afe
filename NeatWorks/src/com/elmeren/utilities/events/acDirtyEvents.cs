using System;

namespace com.elmeren.utilities.events
{
    /// <summary>
    /// The dirty bit of one record, and the event that tells its owners (container, document,
    /// line item) that it has become dirty, so that they mark themselves dirty in turn.
    /// </summary>
    internal abstract class acDirtyEvents
    {
        public delegate void DirtyBitSet(object sender, DirtyEventArgs e);

        public event DirtyBitSet onDirtyBitSet;

        private bool bDirty = false;

        /// <summary>
        /// Marks the record dirty and tells the listeners, unless it is dirty already.
        /// </summary>
        public void SendDirtyEventIfClean(object oSender)
        {
            if (!bDirty)
            {
                produceDirtyBitSetEvent(oSender);
            }
        }

        /// <summary>
        /// Marks the record dirty and tells the listeners even when it was dirty already.
        /// </summary>
        public void forceDirtyBitSetEvent(object oSender)
        {
            produceDirtyBitSetEvent(oSender);
        }

        public void produceDirtyBitSetEvent(object oSender)
        {
            bDirty = true;
            DirtyBitSet oHandler = onDirtyBitSet;
            if (oHandler != null)
            {
                oHandler(oSender, new DirtyEventArgs());
            }
        }

        /// <summary>
        /// Called once the record is saved.
        /// </summary>
        public void produceDirtyBitClearedEvent(object oSender)
        {
            ClearDirtyBit();
        }

        public void ClearDirtyBit()
        {
            bDirty = false;
        }

        public bool getDirtyBitStatus()
        {
            return bDirty;
        }
    }

    internal class ccDirtyEvents : acDirtyEvents
    {
    }

    internal class DirtyEventArgs : EventArgs
    {
    }

    internal class DirtyStateChangedEventArgs : EventArgs
    {
        private readonly bool _isDirty;

        public DirtyStateChangedEventArgs(bool isDirty)
        {
            _isDirty = isDirty;
        }

        public bool IsDirty
        {
            get { return _isDirty; }
        }
    }
}
