namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Specify the state at collecting data
    /// </summary>
    public enum CollectStateKind
    {
        /// <summary>
        /// Not collected 
        /// </summary>
        NotCollected = 0,

        /// <summary>
        /// Waiting for starting the processing to collect data for device 
        /// </summary>
        Waiting = 10,

        /// <summary>
        /// Running the processing to collect data for device 
        /// </summary>
        Running = 11,

        /// <summary>
        /// Completed collecting data for device 
        /// </summary>
        Complete = 20,

        /// <summary>
        /// Specify of No response status 
        /// </summary>
        NoResponse = 21,

        /// <summary>
        /// Specify of Canceled status 
        /// </summary>
        Canceled = 22,

        /// <summary>
        /// Could not authenticate for OpenAPI (only worked at MFP/Lasar)
        /// </summary>
        FailedAutenticationOpenAPI = 51,

        /// <summary>
        /// Access restricted by printers local authentication function (only worked at Laser)
        /// </summary>
        DisabledLocalAutentication = 52,

        /// <summary>
        /// Added to NoResponse when the device's answer does not match the collected device (IP taken
        /// over by another device). This version has no code of its own for it, so the sum stays
        /// NoResponse, the status the clients know.
        /// </summary>
        ProtocolSupportError = 0,

        /// <summary>
        /// Failed process at data colletcing
        /// </summary>
        Failure = 90,
    }
}
