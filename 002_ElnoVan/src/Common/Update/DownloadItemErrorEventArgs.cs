/*
 * Event data that pairs a download item with the exception that stopped it.
 */
using System;

namespace ElnoVan.Common.Update
{
    internal class DownloadItemErrorEventArgs : DownloadItemEventArgs
    {
        private Exception m_Exception;

        public DownloadItemErrorEventArgs(DownloadItem item, Exception exception) : base(item)
        {
            this.m_Exception = exception;
        }

        public Exception Exception
        {
            get
            {
                return this.m_Exception;
            }
        }
    }
}
