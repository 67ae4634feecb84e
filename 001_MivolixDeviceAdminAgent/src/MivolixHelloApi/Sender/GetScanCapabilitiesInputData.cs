namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Get scan capabilities (to email and to folder) input data class entity.
    /// </summary>
    /// <remarks>
    /// Supported in Version 2.0
    /// </remarks>
    public class GetScanCapabilitiesInputData : MivolixHelloApiData
    {
        /// <summary>
        /// Nothing in this class sets the type, so it keeps the enum's default value until
        /// SetScanCapabilityType is called.
        /// </summary>
        private Common.ScanCapabilityType scanCapabilityType;

        /// <summary>
        /// GetScanCapabilitiesInputData constructor.
        /// </summary>
        public GetScanCapabilitiesInputData()
        {
        }

        /// <summary>
        /// Get the ScanCapabilityType.
        /// </summary>
        /// <returns>ScanCapabilityType</returns>
        public Common.ScanCapabilityType GetScanCapabilityType()
        {
            // The type is held in a private field with get and set methods, not as a public
            // property like other request fields.
            return scanCapabilityType;
        }

        /// <summary>
        /// Set the ScanCapabilityType.
        /// </summary>
        /// <param name="type">ScanCapabilityType</param>
        public void SetScanCapabilityType(Common.ScanCapabilityType type)
        {
            scanCapabilityType = type;
        }
    }
}
