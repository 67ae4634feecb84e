/*
 * Holds two download tuning values with range checks: the read buffer size in bytes and the
 * minimum gap between progress reports. Downloader creates one with its defaults, 2048 and 750,
 * and AsyncDownloader reads both for each download.
 */
using System;

namespace ElnoVan.Common.Update
{
    internal class ConfigData
    {
        public int DownloadBufferSize
        {
            get
            {
                return this.m_DownloadBufferSize;
            }
            set
            {
                // Accepts only 1024 to 10240 inclusive; a value of 512 throws, and the stored
                // value stays unchanged.
                if (value < DOWNLOAD_BUFFER_SIZE_MIN || value > DOWNLOAD_BUFFER_SIZE_MAX)
                {
                    throw new ArgumentException(string.Format("DownloadBufferSize must be between {0} and {1}", DOWNLOAD_BUFFER_SIZE_MIN, DOWNLOAD_BUFFER_SIZE_MAX));
                }
                this.m_DownloadBufferSize = value;
            }
        }

        public int DownloadProgressMaximumFrequency
        {
            get
            {
                return this.m_DownloadProgressMaximumProgress;
            }
            set
            {
                // Accepts 0 to 5000; AsyncDownloader treats the value as milliseconds, and 0 means
                // it reports after every written chunk.
                if (value < DOWNLOAD_PROGRESS_MAXIMUM_FREQUENCY_MIN || value > DOWNLOAD_PROGRESS_MAXIMUM_FREQUENCY_MAX)
                {
                    throw new ArgumentException(string.Format("DownloadProgressMaximumFrequency must be between {0} and {1}", 0, DOWNLOAD_PROGRESS_MAXIMUM_FREQUENCY_MAX));
                }
                this.m_DownloadProgressMaximumProgress = value;
            }
        }

        private const int DOWNLOAD_BUFFER_SIZE_DEFAULT = 2048;

        private const int DOWNLOAD_BUFFER_SIZE_MAX = 10240;

        private const int DOWNLOAD_BUFFER_SIZE_MIN = 1024;

        private const int DOWNLOAD_PROGRESS_MAXIMUM_FREQUENCY_DEFAULT = 750;

        private const int DOWNLOAD_PROGRESS_MAXIMUM_FREQUENCY_MAX = 5000;

        private const int DOWNLOAD_PROGRESS_MAXIMUM_FREQUENCY_MIN = 0;

        /// <summary>
        /// The initial values here, 2048 and 750, are the defaults that a new ConfigData starts
        /// with.
        /// </summary>
        private int m_DownloadBufferSize = 2048;

        private int m_DownloadProgressMaximumProgress = 750;
    }
}
