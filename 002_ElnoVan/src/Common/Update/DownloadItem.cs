/*
 * Describes one file to fetch: its local name, target folder, remote URI and an optional argument
 * string. Downloader reads RemoteUrl and FileName, and it checks whether Argumnet starts with
 * "/W32:" to decide whether leading bytes of the stream are skipped.
 */
using System;
using System.IO;

namespace ElnoVan.Common.Update
{
    internal class DownloadItem
    {
        public DownloadItem(string fileName, string localTargetFolder, string remoteUri, string argument = null)
        {
            // Both null and empty names are rejected; the exception is thrown before any field is
            // set.
            if (fileName == null || fileName == string.Empty)
            {
                throw new ArgumentNullException(string.Format("Parameter '{0}' cannot be null or empty.", "fileName"));
            }
            if (remoteUri == null || fileName == string.Empty)
            {
                throw new ArgumentNullException(string.Format("Parameter '{0}' cannot be null or empty.", "remoteUri"));
            }
            this.m_LocalFileName = fileName;
            this.m_LocalTargetFolder = localTargetFolder;
            this.m_RemoteFileUri = remoteUri;
            // Argumnet is set only for a non-empty argument, so it stays null otherwise.
            if (!string.IsNullOrEmpty(argument))
            {
                this.Argumnet = argument;
            }
        }

        public string Argumnet { get; set; }
        
        public string FileName
        {
            get
            {
                return this.m_LocalFileName;
            }
        }
        
        /// <summary>
        /// The ID is created on the first read and then kept, so every later read returns the same
        /// Guid.
        /// </summary>
        public Guid ItemId
        {
            get
            {
                if (this.m_ItemId == Guid.Empty)
                {
                    this.m_ItemId = Guid.NewGuid();
                }
                return this.m_ItemId;
            }
        }
        
        /// <summary>
        /// Path.Combine throws when TargetFolder is null, so this path needs a folder from the
        /// constructor.
        /// </summary>
        public string LocalFullyQualifiedPath
        {
            get
            {
                return Path.Combine(this.TargetFolder, this.FileName);
            }
        }
        
        public string RemoteUrl
        {
            get
            {
                return this.m_RemoteFileUri;
            }
        }
        
        public string TargetFolder
        {
            get
            {
                return this.m_LocalTargetFolder;
            }
        }

        private Guid m_ItemId = Guid.Empty;

        private string m_LocalFileName;

        private string m_LocalTargetFolder;

        private string m_RemoteFileUri;
    }
}
