/*
 * Carries a download's total and transferred byte counts to progress handlers, and lets any
 * handler ask for cancellation through a flag that the raising code can read back.
 */
using System;

namespace ElnoVan.Common.Update
{
    /// <summary>
    /// Base class of the download progress event arguments.
    /// </summary>
    internal class BaseDownloadProgressEventArgs : EventArgs
    {
        private long m_BytesTotal;
        private long m_BytesTransferred;
        private bool m_Cancel;

        public BaseDownloadProgressEventArgs(long bytesTotal, long bytesTransferred)
        {
            m_BytesTotal = bytesTotal;
            m_BytesTransferred = bytesTransferred;
        }

        public long BytesTotal
        {
            get { return m_BytesTotal; }
        }

        public long BytesTransferred
        {
            get { return m_BytesTransferred; }
        }

        public bool Cancel
        {
            get { return m_Cancel; }
            // The OR makes cancellation sticky: once any handler assigns true, a later handler
            // assigning false cannot clear it.
            set { m_Cancel |= value; }
        }
    }
}
