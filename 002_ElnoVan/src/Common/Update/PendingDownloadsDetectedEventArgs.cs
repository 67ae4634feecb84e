/*
 * Event data that holds the array of pending download items as it was passed in.
 */
using System;

namespace ElnoVan.Common.Update
{
    internal class PendingDownloadsDetectedEventArgs : EventArgs
    {
        private DownloadItem[] m_PendingDownloads;

        internal PendingDownloadsDetectedEventArgs(DownloadItem[] items)
        {
            this.m_PendingDownloads = items;
        }

        public DownloadItem[] PendingDownloads
        {
            get
            {
                return this.m_PendingDownloads;
            }
        }
    }
}
