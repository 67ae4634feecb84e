/*
 * Event data that pairs a DownloadTask with the exception that ended it.
 */
using System;

namespace ElnoVan.Common.Update
{
    internal class DownloadTaskErrorEventArgs : TaskEventArgs
    {
        private Exception m_Exception;

        public DownloadTaskErrorEventArgs(DownloadTask task, Exception exception) : base(task)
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
