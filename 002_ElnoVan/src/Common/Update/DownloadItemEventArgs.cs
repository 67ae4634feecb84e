/*
 * Base event data that carries the DownloadItem an event concerns.
 */
using System;

namespace ElnoVan.Common.Update
{
    internal class DownloadItemEventArgs : EventArgs
    {
        private DownloadItem m_Item;

        public DownloadItemEventArgs(DownloadItem item)
        {
            this.m_Item = item;
        }

        public DownloadItem DownloadItem
        {
            get
            {
                return this.m_Item;
            }
        }
    }
}
