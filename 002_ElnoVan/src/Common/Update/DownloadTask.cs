using System;
using System.IO;

namespace ElnoVan.Common.Update
{
    /// <summary>
    /// One download of one item; TaskId is assigned at construction and never changes.
    /// </summary>
    internal class DownloadTask
    {
        private IDownloader m_Downloader;
        private Guid m_Id;
        private DownloadItem m_Item;
        private string m_LocalTempDownloadLocation;

        private DownloadTaskState m_State;
        
        public DownloadTask(DownloadItem item)
        {
            if (item == null)
            {
                throw new ArgumentNullException(string.Format("Parameter '{0}' cannot be null.", "item"));
            }
            this.m_Id = Guid.NewGuid();
            this.m_Item = item;
        }
        
        internal IDownloader Downloader
        {
            get
            {
                return this.m_Downloader;
            }
            set
            {
                this.m_Downloader = value;
            }
        }

        public string DownloadedImage { get; set; }
        
        public DownloadItem DownloadItem
        {
            get
            {
                return this.m_Item;
            }
        }
        
        /// <summary>
        /// Computed once and cached per task as machine TEMP\ElnoVan\~NNNNN.tmp, with NNNNN in
        /// 10000–19999 (Next returning 42 gives ~10042.tmp). The pick is retried while that folder
        /// exists, and the folder is not created here.
        /// </summary>
        public string LocalTempDownloadLocation
        {
            get
            {
                if (this.m_LocalTempDownloadLocation == null)
                {
                    // Reads the machine-level TEMP rather than the user's, so every user shares
                    // the ElnoVan parent folder.
                    string tempFolder = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
                    
                    tempFolder = Path.Combine(tempFolder, "ElnoVan");

                    // Generate random 5 digit number and convert it to a string for folder name
                    Random rnd = new Random();

                    do
                    {
                        int filePathHeader = rnd.Next(10000) + 10000;
                        this.m_LocalTempDownloadLocation = Path.Combine(tempFolder, string.Format("~{0}.tmp", filePathHeader));
                    } while (Directory.Exists(this.m_LocalTempDownloadLocation));
                }
                return this.m_LocalTempDownloadLocation;
            }
        }
        
        public DownloadTaskState State
        {
            get
            {
                return this.m_State;
            }
            set
            {
                this.m_State = value;
            }
        }
        
        public object SyncRoot
        {
            get
            {
                return this.m_SyncRoot;
            }
        }

        private object m_SyncRoot = new object();
        
        public Guid TaskId
        {
            get
            {
                return this.m_Id;
            }
        }
    }
}
