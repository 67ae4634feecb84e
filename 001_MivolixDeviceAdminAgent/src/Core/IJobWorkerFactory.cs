namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Represents a abstract factory to create the Workers.
    /// </summary>
    public interface IJobWorkerFactory
    {
        /// <summary>
        /// Gets the IJobWoer array for data collecting which for device.
        /// </summary>
        /// <returns>the IJobWoer array fo data collecting which for device</returns>
        IJobWorkable[] GetDeviceDataCollectingWorkers();

        /// <summary>
        /// Gets the IJobWorker array for data collecting which for report.
        /// </summary>
        /// <returns>the IJobWorker array for data collectiong which for report</returns>
        IJobWorkable[] GetReportDataCollectingWorkers();

        /// <summary>
        /// Gets the IJobWoker array to watch the alert situation
        /// </summary>
        /// <returns>the IJobWorkder array to watch the alert situation</returns>
        IJobWorkable[] GetAlertWatcherWorkers();

        /// <summary>
        /// Gets the IJobWorker array to report.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetReportCreatingWorkers();

        /// <summary>
        /// Gets the IJobWorker array to cleanup the old data.
        /// </summary>
        /// <returns>the IJobWorker array to clenup the old data</returns>
        IJobWorkable[] GetCleanupWorkers(CleanupTypes type);

        /// <summary>
        /// Gets the IJobWorker to Clean up DBFile
        /// </summary>
        /// <returns>the IJobWorker array to clenup the DB</returns>
        IJobWorkable GetDBFileCleanWorker();

        /// <summary>
        /// Gets the IJobWorker array to Device Job.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetDeviceJobWorker();

        /// <summary>
        /// Gets the IJobWorker array to discover the USB device.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetUsbDeviceDiscoveringWorkers();

        /// <summary>
        /// Get IJobWorker array to discover the device.
        /// </summary>
        IJobWorkable[] GetDeviceDiscoveringWorkers();

        /// <summary>
        /// Gets the IJobWorkers to manage Scheudling the getting device data.  
        /// </summary>
        IJobWorkable[] GetFwUpdateScheduleJobWoker();

        /// <summary>
        /// Gets the IJobWokers to Schedul collecting job.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetFwUpdateScheduleWorkers();


        /// <summary>
        /// Gets the IJobWokers to clean up firmware update schedules.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetFwUpdateCleanJobWorkers();

        /// <summary>
        /// Gets the IJobWorkers to colleccting joblogs.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetJoblogCollectingWarkers();

        /// <summary>
        /// Gets the IJobWorkers to replace job logs.
        /// </summary>
        /// <returns></returns>
        IJobWorkable[] GetReplacingJobLogWakers();
    }
}
