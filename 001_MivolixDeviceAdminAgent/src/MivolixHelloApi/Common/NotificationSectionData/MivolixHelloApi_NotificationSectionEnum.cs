namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    /// <summary>
    /// Job Type
    /// </summary>
    public enum JobType
    {
        /// <summary>
        /// Implicit values from zero; order defines the stored value of each job type.
        /// </summary>
        Copy = 0,
        Scan,
        Fax,
        MemPrint,
        NetworkPrint,
        UsbPrint,
    }

    /// <summary>
    /// (Optional) The destination type of ScanTo function
    /// </summary>
    public enum ScanToDestinationType
    {
        /// <summary>
        /// Fax appears here as well as in JobType, with a different number (2 here, 2 there by
        /// chance, but not guaranteed); convert between the two by name.
        /// </summary>
        Email = 0,
        Folder,
        Fax,
        Memory,
        Others,
        Unknown,
    }

    /// <summary>
    /// Status of unfinished jobs
    /// </summary>
    public enum UnfinishedJobStateType
    {
        /// <summary>
        /// Waiting for approval
        /// </summary>
        Pending = 0,

        /// <summary>
        /// Approved
        /// </summary>
        Approved,

        /// <summary>
        /// Denied
        /// </summary>
        Denied,

        /// <summary>
        /// Canceling
        /// </summary>
        Canceling,
    }

    /// <summary>
    /// Status of finished jobs
    /// </summary>
    public enum FinishedJobStateType
    {
        /// <summary>
        /// Done
        /// </summary>
        Done = 0,

        /// <summary>
        /// Aborted
        /// </summary>
        Aborted,
    }

    /// <summary>
    /// Canceled Reason type
    /// </summary>
    public enum JobAbortedReason
    {
        /// <summary>
        /// Canceled
        /// </summary>
        Canceled = 0,

        /// <summary>
        /// Quota exceeded
        /// </summary>
        QuotaExceeded,

        /// <summary>
        /// Network error
        /// </summary>
        NetworkError,

        /// <summary>
        /// Device busy
        /// </summary>
        DeviceBusy,

        /// <summary>
        /// Device error
        /// </summary>
        DeviceError,

        /// <summary>
        /// Power failure
        /// </summary>
        PowerFailure,
    }

    /// <summary>
    /// Results (design document does not exist)
    /// </summary>
    public enum SurfacePaperSize
    {
        /// <summary>A3 or Ledger</summary>
        A3orLedger = 0,

        /// <summary>A4 or Letter</summary>
        A4orLetter,

        /// <summary>A5</summary>
        A5,

        /// <summary>A6</summary>
        A6,

        /// <summary>B4 or Legal</summary>
        B4orLegal,

        /// <summary>B5</summary>
        B5,

        /// <summary>Envelope</summary>
        Envelope,

        /// <summary>Other paper size</summary>
        Other,
    }

    /// <summary>
    /// System Status
    /// </summary>
    public enum DeviceStateType : int
    {
        /// <summary>Idle</summary>
        Idle = 0,

        /// <summary>Processing</summary>
        Processing,

        /// <summary>Stopped</summary>
        Stopped,

        /// <summary>If optional attribute, it may neccesity.</summary>
        None,
    }

    /// <summary>
    /// Administrator asleep setting and awakening state
    /// </summary>
    public enum SystemStateType
    {
        /// <summary>Sleep</summary>
        Sleep = 0,

        /// <summary>Wake</summary>
        Wake = 1,
    }
}
