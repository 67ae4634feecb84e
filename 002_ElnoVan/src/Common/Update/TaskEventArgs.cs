/*
 * Base event data that carries the DownloadTask an event concerns.
 */
using System;

namespace ElnoVan.Common.Update
{
    internal class TaskEventArgs : EventArgs
    {
        private DownloadTask m_Task;

        public TaskEventArgs(DownloadTask task)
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
