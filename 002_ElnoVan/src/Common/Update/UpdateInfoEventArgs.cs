/*
 * Immutable payload for update progress: the 1-based index of the file just downloaded, its name,
 * and the integer percentage of the list handled so far.
 */
using System;

namespace ElnoVan.Common.Update
{
    public class UpdateInfoEventArgs : EventArgs
    {
        public UpdateInfoEventArgs(int fileIndex, string fileName, int percentComplete)
        {
            m_FileIndex = fileIndex;
            m_FileName = fileName;
            // Values are stored as given. GenericUpdater computes the percentage as index times
            // 100 divided by file count, e.g. 2 of 3 gives 66.
            m_PercentComplete = percentComplete;
        }

        public int FileIndex
        {
            get
            {
                return m_FileIndex;
            }
        }

        public string FileName
        {
            get
            {
                return m_FileName;
            }
        }

        public int PercentComplete
        {
            get
            {
                return m_PercentComplete;
            }
        }

        private int m_FileIndex;
        private string m_FileName;
        private int m_PercentComplete;
    }
}
