using System.Collections.Generic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Sender
{
    /// <summary>
    /// Get Device Capabilities input data class entity.
    /// </summary>
    /// <remarks>
    /// Supported in Version 2.0
    /// </remarks>
    public class GetDeviceCapabilitiesInputData : MivolixHelloApiData
    {
        /// <summary>
        /// Section name the device uses for the capability block;
        /// GetDeviceCapabilitiesOutputData.Parse reads the same name from the response.
        /// </summary>
        private const string DeviceCapabilitiesSectionName = "device_capabilities";

        /// <summary>
        /// GetDeviceCapabilitiesInputData constructor.
        /// </summary>
        public GetDeviceCapabilitiesInputData()
        {
            // Section is marked optional, so a null value, such as the one the version 2 client
            // sets, can be left out of the request.
            OptionalParameters.Add("section");
            // By default only the device capabilities section is requested.
            section = new[] {DeviceCapabilitiesSectionName};
        }

        /// <summary>
        /// Type of section required.
        /// </summary>
        public IEnumerable<string> section { get; set; }
    }
}
