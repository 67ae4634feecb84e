/*
 * Downloads the remote file of one DownloadTask with WebRequest on a background thread into the
 * task's temp folder, and reports the result through events. Each public entry point raises
 * DownloadStarted, wraps the task, the shared ConfigData and the optional proxy in an
 * AsyncDownloader, and starts it on the thread kept in m_DownloaderThread. BeginDownload returns
 * at once. The two Download overloads poll the worker's IsComplete every 250 ms until it finishes,
 * the wait runs out or cancellation is requested, and then raise DownloadCompleted or
 * DownloadError. Progress arrives from the worker thread and is raised under a lock.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace ElnoVan.Common.Update
{
    internal sealed class Downloader : IDownloader
    {
        public event DownloadTaskCompletedEventHandler DownloadCompleted;
        public event DownloadTaskErrorEventHandler DownloadError;
        /// <summary>
        /// Raised on the downloader thread, not the caller's; handlers that touch UI must marshal
        /// to their own thread.
        /// </summary>
        public event DownloadTaskProgressEventHandler DownloadProgress;
        public event DownloadTaskStartedEventHandler DownloadStarted;

        public Downloader()
        {
            this.m_Configuration = new ConfigData();
        }

        /// <summary>
        /// When a proxy is given, each request also uses default credentials and the EDA timeout.
        /// </summary>
        public Downloader(IWebProxy webProxy) : this()
        {
            this.m_WebProxy = webProxy;
        }

        /// <summary>
        /// Holds the exception from the latest DownloadError; a later successful download does not
        /// reset it.
        /// </summary>
        public Exception LastException
        {
            get
            {
                return this.m_Exception;
            }
        }

        /// <summary>
        /// Raises only DownloadStarted and, for setup failures, DownloadError; the outcome of the
        /// worker is not raised as an event here, so callers read task.State and
        /// task.DownloadedImage instead.
        /// </summary>
        public void BeginDownload(DownloadTask task)
        {
            try
            {
                if (task == null)
                {
                    throw new ArgumentNullException(string.Format("Parameter '{0}' cannot be null.", "task"));
                }
                this.OnDownloadStarted(new TaskEventArgs(task));
                AsyncDownloader downloader = new AsyncDownloader(task, this.m_Configuration, new OnDownloadProgressEventHandler(this.OnDownloadProgress), this.m_WebProxy);
                this.CreateDownloaderThread(downloader);
                this.m_DownloaderThread.Start();
            }
            catch (Exception e)
            {
                // For a null task this raises DownloadError with a null Task in the event data.
                this.OnDownloadError(new DownloadTaskErrorEventArgs(task, e));
            }
        }

        /// <summary>
        /// Blocks the caller until the worker finishes or maxWaitTime passes, and raises exactly
        /// one of DownloadCompleted or DownloadError once the task is non-null and started.
        /// </summary>
        public void Download(DownloadTask task, TimeSpan maxWaitTime)
        {
            try
            {
                if (task == null)
                {
                    throw new ArgumentNullException(string.Format("Parameter '{0}' cannot be null.", "task"));
                }
                this.OnDownloadStarted(new TaskEventArgs(task));
                AsyncDownloader downloader = new AsyncDownloader(task, this.m_Configuration, new OnDownloadProgressEventHandler(this.OnDownloadProgress), this.m_WebProxy);
                this.CreateDownloaderThread(downloader);
                this.m_DownloaderThread.Start();
                // With maxWaitTime set to 30 seconds the loop wakes about 120 times, every 250 ms,
                // before it gives up.
                DateTime timeout = DateTime.Now + maxWaitTime;
                while (timeout > DateTime.Now && !downloader.IsComplete)
                {
                    Thread.Sleep(250);
                }
                if (!downloader.IsComplete)
                {
                    // The worker is stopped first so that it cannot write the file or the task
                    // state after the timeout is reported; the thrown exception reaches the outer
                    // catch and becomes DownloadError.
                    this.m_DownloaderThread.Abort();
                    throw new Exception("Download surpassed time out of " + maxWaitTime.ToString());
                }
                // The worker stores its failure instead of throwing across threads, so the failure
                // is read back here after completion.
                if (downloader.Exception != null)
                {
                    this.OnDownloadError(new DownloadTaskErrorEventArgs(task, downloader.Exception));
                }
                else
                {
                    this.OnDownloadCompleted(new TaskEventArgs(task));
                }
            }
            catch (Exception e)
            {
                this.OnDownloadError(new DownloadTaskErrorEventArgs(task, e));
            }
        }

        /// <summary>
        /// Adds a cancellation token to the wait; when isTimeoutInfinite is true, only completion
        /// or cancellation ends the wait, and maxWaitTime is ignored.
        /// </summary>
        public void Download(DownloadTask task, TimeSpan maxWaitTime, CancellationToken cancelRequest, bool isTimeoutInfinite = false)
        {
            try
            {
                if (task == null)
                {
                    throw new ArgumentNullException(string.Format("Parameter '{0}' cannot be null.", "task"));
                }
                this.OnDownloadStarted(new TaskEventArgs(task));
                AsyncDownloader downloader = new AsyncDownloader(task, this.m_Configuration, new OnDownloadProgressEventHandler(this.OnDownloadProgress), this.m_WebProxy);
                this.CreateDownloaderThread(downloader);
                this.m_DownloaderThread.Start();
                DateTime timeout = DateTime.Now + maxWaitTime;
                // If the worker completes in the same interval in which cancellation is requested,
                // IsComplete wins and the download is reported as done.
                while ((timeout > DateTime.Now || isTimeoutInfinite) && !downloader.IsComplete && !cancelRequest.IsCancellationRequested)
                {
                    Thread.Sleep(250);
                }
                if (!downloader.IsComplete)
                {
                    this.m_DownloaderThread.Abort();
                    // On cancellation this throws OperationCanceledException, which the catch
                    // below turns into DownloadError; without cancellation, control falls through
                    // to the timeout exception.
                    cancelRequest.ThrowIfCancellationRequested();
                    throw new Exception("Download surpassed time out of " + maxWaitTime.ToString());
                }
                if (downloader.Exception != null)
                {
                    this.OnDownloadError(new DownloadTaskErrorEventArgs(task, downloader.Exception));
                }
                else
                {
                    this.OnDownloadCompleted(new TaskEventArgs(task));
                }
            }
            catch (Exception e)
            {
                this.OnDownloadError(new DownloadTaskErrorEventArgs(task, e));
            }
        }

        /// <summary>
        /// A background thread does not keep the process alive; the field holds only the latest
        /// thread, so Abort reaches only the download started most recently.
        /// </summary>
        private void CreateDownloaderThread(AsyncDownloader downloader)
        {
            this.m_DownloaderThread = new Thread(new ThreadStart(downloader.Download))
            {
                Name = "Downloader",
                IsBackground = true
            };
        }

        private void OnDownloadCompleted(TaskEventArgs e)
        {
            if (this.DownloadCompleted != null)
            {
                this.DownloadCompleted(this, e);
            }
        }

        private void OnDownloadError(DownloadTaskErrorEventArgs e)
        {
            // The exception is stored before handlers run, so LastException is already set inside
            // a DownloadError handler.
            this.m_Exception = e.Exception;
            if (this.DownloadError != null)
            {
                this.DownloadError(this, e);
            }
        }

        private void OnDownloadProgress(DownloadTaskProgressEventArgs e)
        {
            // Progress calls come from worker threads, and the lock keeps handler runs from
            // overlapping.
            lock (this.m_Lock)
            {
                if (this.DownloadProgress != null)
                {
                    this.DownloadProgress(this, e);
                }
            }
        }

        private void OnDownloadStarted(TaskEventArgs e)
        {
            if (this.DownloadStarted != null)
            {
                this.DownloadStarted(this, e);
            }
        }

        private readonly object m_Lock = new object();

        private ConfigData m_Configuration;

        private Thread m_DownloaderThread;

        private Exception m_Exception;

        private IWebProxy m_WebProxy;

        /// <summary>
        /// Holds the state of one download run on the worker thread; the polling thread reads
        /// IsComplete and Exception through locked accessors.
        /// </summary>
        private class AsyncDownloader
        {
            internal AsyncDownloader(DownloadTask task, ConfigData configuration, OnDownloadProgressEventHandler progressDelegate, IWebProxy webProxy)
            {
                this.m_Task = task;
                this.m_Configuration = configuration;
                this.m_ProgressDelegate = progressDelegate;
                this.m_WebProxy = webProxy;
                // The buffer is allocated once per download and is reused for every Read.
                this.m_Buffer = new byte[m_Configuration.DownloadBufferSize];
                // MinValue makes the first written chunk always pass the throttle check and report
                // progress.
                this.m_LastProgressReport = DateTime.MinValue;
            }

            internal bool IsComplete
            {
                get
                {
                    bool isComplete;
                    lock (this.m_Lock)
                    {
                        isComplete = this.m_IsComplete;
                    }
                    return isComplete;
                }
                set
                {
                    lock (this.m_Lock)
                    {
                        this.m_IsComplete = value;
                    }
                }
            }

            internal Exception Exception
            {
                get
                {
                    Exception exception;
                    lock (this.m_Lock)
                    {
                        exception = this.m_Exception;
                    }
                    return exception;
                }
                set
                {
                    lock (this.m_Lock)
                    {
                        this.m_Exception = value;
                    }
                }
            }

            /// <summary>
            /// Requests the URL, streams the response in buffer-sized chunks into the task's temp
            /// folder, and optionally drops leading bytes. Errors are stored in Exception rather
            /// than thrown, and the task is marked completed either way.
            /// </summary>
            internal void Download()
            {
                // targetTotalLength is the expected total reported as progress and shrinks by each
                // dropped chunk; sourceTotalLen counts bytes actually written.
                long targetTotalLength = 0L;
                long sourceTotalLen = 0L;
                WebRequest request = null;
                try
                {
                    request = WebRequest.Create(this.m_Task.DownloadItem.RemoteUrl);
                    if (request != null)
                    {
                        if (this.m_WebProxy != null)
                        {
                            request.Proxy = this.m_WebProxy;
                            request.UseDefaultCredentials = true;
                            // WebRequest.Timeout is in milliseconds, so the constant is multiplied
                            // by 1000.
                            request.Timeout = (int)EDAConstants.EDAAgentCommunicationTimeout * 1000;
                        }
                        using (WebResponse response = request.GetResponse())
                        {
                            // ContentLength is -1 when the response gives no length, and progress
                            // totals then start from -1.
                            targetTotalLength += response.ContentLength;
                            string targetLocalFile = CombineWithinFolder(this.m_Task.LocalTempDownloadLocation, this.m_Task.DownloadItem.FileName);
                            int readBytes = 0;
                            // LocalTempDownloadLocation only picks a folder name that does not
                            // exist, so the folder is created here.
                            if (!Directory.Exists(Path.GetDirectoryName(targetLocalFile)))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(targetLocalFile));
                            }
                            using (Stream input = response.GetResponseStream())
                            {
                                // FileMode.Create truncates any existing file of the same name.
                                using (Stream output = new FileStream(targetLocalFile, FileMode.Create, FileAccess.Write))
                                {
                                    // writStartPos is where writing begins in the current chunk;
                                    // once needCopy is true it stays true, and all later chunks
                                    // are written whole from offset 0.
                                    int writStartPos = 0;
                                    bool needCopy = false;
                                    bool isFirstChunk = true;
                                    bool needSearch4PESig = false;
                                    byte[] signature = new byte[4]
                                    {
                                        80,
                                        75,
                                        3,
                                        4
                                    };
                                    // sigIndex stays 0, so each search looks for the first
                                    // signature byte and then compares the remaining three bytes.
                                    int sigIndex = 0;
                                    while ((readBytes = input.Read(this.m_Buffer, 0, this.m_Buffer.Length)) != 0)
                                    {
                                        // The scan runs only for items whose argument starts with
                                        // "/W32:", and only until copying has begun.
                                        if (!string.IsNullOrEmpty(this.m_Task.DownloadItem.Argumnet) && this.m_Task.DownloadItem.Argumnet.StartsWith("/W32:") && !needCopy)
                                        {
                                            if (isFirstChunk)
                                            {
                                                // Only the first two bytes of the first chunk
                                                // decide: on a match the scan starts, and otherwise
                                                // the whole stream is copied unchanged.
                                                if (this.m_Buffer[0] == 77 && this.m_Buffer[1] == 90)
                                                {
                                                    needSearch4PESig = true;
                                                }
                                                else
                                                {
                                                    needCopy = true;
                                                }
                                                isFirstChunk = false;
                                            }
                                            bool findSig = true;
                                            bool bSigAll = false;
                                            // Repeats until the four signature bytes are found
                                            // together or no candidate is left in this chunk.
                                            while (needSearch4PESig && findSig)
                                            {
                                                int sigPos = Array.IndexOf(this.m_Buffer, signature[sigIndex], writStartPos, readBytes - writStartPos);
                                                // A candidate too close to the end of the read bytes
                                                // cannot be compared: with 2048 bytes read, matches at
                                                // 2045 or later are rejected. A chunk with no usable
                                                // candidate is dropped, and its length is taken off
                                                // the total.
                                                if (sigPos < 0 || sigPos + signature.Length - sigIndex - 1 >= readBytes)
                                                {
                                                    targetTotalLength -= readBytes;
                                                    findSig = false;
                                                    writStartPos = 0;
                                                    break;
                                                }
                                                bSigAll = true;
                                                for (int i = 1; i < signature.Length; i++)
                                                {
                                                    if (this.m_Buffer[sigPos + i] != signature[i])
                                                    {
                                                        // If a candidate at offset 100 fails the comparison,
                                                        // the next search starts at offset 101.
                                                        writStartPos = sigPos + 1;
                                                        bSigAll = false;
                                                        break;
                                                    }
                                                }
                                                if (bSigAll)
                                                {
                                                    findSig = false;
                                                    needCopy = true;
                                                    // Writing starts at the signature, so the bytes
                                                    // before it in this chunk are dropped, and so are
                                                    // all earlier chunks.
                                                    writStartPos = sigPos;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            needCopy = true;
                                        }
                                        if (needCopy)
                                        {
                                            sourceTotalLen += readBytes - writStartPos;
                                            output.Write(this.m_Buffer, writStartPos, readBytes - writStartPos);
                                            writStartPos = 0;
                                            TimeSpan reportPeriod = DateTime.Now - this.m_LastProgressReport;
                                            // With the default of 750, a chunk written 500 ms
                                            // after the last report gives no event, while one
                                            // written 800 ms after does; the final chunk may
                                            // therefore go unreported.
                                            if (this.m_Configuration.DownloadProgressMaximumFrequency == 0 || reportPeriod.TotalMilliseconds > (double)this.m_Configuration.DownloadProgressMaximumFrequency)
                                            {
                                                this.m_LastProgressReport = DateTime.Now;
                                                this.m_ProgressDelegate(new DownloadTaskProgressEventArgs(targetTotalLength, sourceTotalLen, this.m_Task));
                                            }
                                        }
                                    }
                                }
                            }
                            // Set only when the stream is fully copied without an exception, so a
                            // failed download leaves it unchanged.
                            this.m_Task.DownloadedImage = targetLocalFile;
                        }
                    }
                }
                catch (WebException wEx)
                {
                    this.Exception = wEx;
                }
                catch (Exception ex)
                {
                    // The thread abort from the timeout or cancel path is not stored as an error;
                    // the runtime raises it again after this catch, so the lines after finally do
                    // not run in that case.
                    if (!(ex is ThreadAbortException))
                    {
                        this.Exception = ex;
                    }
                }
                finally
                {
                    if (request != null)
                    {
                        // Abort releases the request's connection whatever the outcome.
                        request.Abort();
                    }
                }
                // Also reached after a stored error, so a true IsComplete does not mean success;
                // callers check Exception.
                this.IsComplete = true;
                this.m_Task.State = DownloadTaskState.Completed;
            }

            /// <summary>
            /// Rejects file names that resolve outside baseFolder: with base C:\T\~10042.tmp, the
            /// name "..\x.exe" resolves to C:\T\x.exe and throws. A rooted name is rejected the
            /// same way unless it lies inside the folder.
            /// </summary>
            private static string CombineWithinFolder(string baseFolder, string fileName)
            {
                string combined = Path.Combine(baseFolder, fileName);
                string basePath = Path.GetFullPath(baseFolder);
                string fullPath = Path.GetFullPath(combined);
                // The trailing separator stops a sibling such as C:\T\~10042.tmpX from passing the
                // prefix test.
                string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
                if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
                {
                    throw new InvalidOperationException(string.Format("File name '{0}' resolves outside of the download folder.", fileName));
                }
                return combined;
            }

            private byte[] m_Buffer;

            private ConfigData m_Configuration;

            private Exception m_Exception;

            private bool m_IsComplete;

            private DateTime m_LastProgressReport;

            private readonly object m_Lock = new object();

            private OnDownloadProgressEventHandler m_ProgressDelegate;

            private DownloadTask m_Task;

            private IWebProxy m_WebProxy;
        }

        public delegate void DownloadTotalSizeCalculationCompletedEventHandler(object sender, TaskEventArgs e);

        public delegate void DownloadTotalSizeCalculationStartedEventHandler(object sender, TaskEventArgs e);

        /// <summary>
        /// The callback type through which AsyncDownloader hands progress to
        /// Downloader.OnDownloadProgress.
        /// </summary>
        internal delegate void OnDownloadProgressEventHandler(DownloadTaskProgressEventArgs e);

        internal delegate void OnDownloadTotalSizeCalculationCompletedEventHandler(TaskEventArgs e);

        internal delegate void OnDownloadTotalSizeCalculationStartedEventHandler(TaskEventArgs e);
    }
}
