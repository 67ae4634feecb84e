/*
 * Progress event data that adds the DownloadTask to the byte totals held by the base class.
 */
namespace ElnoVan.Common.Update
{
    internal class DownloadTaskProgressEventArgs : BaseDownloadProgressEventArgs
    {
        private DownloadTask m_Task;

        public DownloadTaskProgressEventArgs(long bytesTotal, long bytesTransferred, DownloadTask task) : base(bytesTotal, bytesTransferred)
        {
            this.m_Task = task;
        }

        public DownloadTask Task
        {
            get
            {
                return this.m_Task;
            }
        }
    }
}
