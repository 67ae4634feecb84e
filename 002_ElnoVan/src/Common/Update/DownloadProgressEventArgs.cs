/*
 * Progress event data that adds the DownloadItem to the byte totals held by the base class.
 */
namespace ElnoVan.Common.Update
{
    internal class DownloadProgressEventArgs : BaseDownloadProgressEventArgs
    {
        private DownloadItem m_Item;

        public DownloadProgressEventArgs(long bytesTotal, long bytesTransferred, DownloadItem item) : base(bytesTotal, bytesTransferred)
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
