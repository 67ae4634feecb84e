/*
 * Start event data that lets handlers ask to cancel the download of the item.
 */
namespace ElnoVan.Common.Update
{
    internal class DownloadStartedEventArgs : DownloadItemEventArgs
    {
        private bool m_Cancel;

        public DownloadStartedEventArgs(DownloadItem item) : base(item)
        {
            this.m_Cancel = false;
        }

        public bool Cancel
        {
            get
            {
                return this.m_Cancel;
            }
            set
            {
                // The setter ORs the value in, so once any handler sets true, a later false cannot
                // clear it.
                this.m_Cancel |= value;
            }
        }
    }
}
