namespace Mivolix.DeviceAdmin.Agent.Core
{

    /// <summary>
    /// Device Detail List Status Kind   
    /// </summary>
    public enum DeviceDetailListStatusKind
    {
        /// <summary>
        /// Unknown status
        /// </summary>
        Unknown = 0,


        /// <summary>
        /// All devices contain device detail data
        /// </summary>
        HasAllDeviceDetail = 30,


        /// <summary>
        /// Success, but seem not having some device detail data
        /// </summary>
        HasPartsDeviceDetail = 31,

        /// <summary>
        /// Failure
        /// </summary>
        HasNoDeviceDetail = 50,

        /// <summary>
        /// Specify no deviceid
        /// </summary>
        NoDeviceID = 51,


        /// <summary>
        /// Specify not done, or failed process at data colletcing 
        /// </summary>
        Failure = 90
    }
}
